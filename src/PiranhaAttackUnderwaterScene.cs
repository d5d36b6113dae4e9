/*
 * Runs an underwater stretch with piranha swarms. A PiranhaSwarms component and a Powerups
 * component are added while the scene scrolls slowly left. CheckForWin counts down 20 seconds of
 * ticks, then flips a coin between a jellyfish scene and a narwhal scene, each shown after its own
 * message. GameOver shows the swarm message and then the game over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class PiranhaAttackUnderwaterScene : WagonScene
    {
        public const int LENGTH = 20;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there in a swarm of blood and fish.";
        public const string TRANSITION_MESSAGE_A = "And poisonous jellyfish.";
        public const string TRANSITION_MESSAGE_B = "And angry narwhals.";
        public const double SWARM_P = .02;
        public const double PIRANHA_P = .1;
        public const int NUM_PIRANHA = 7;

        public PiranhaAttackUnderwaterScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new UnderwaterBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2f / 3f + PlayArea.Max.X * 1f / 3f, PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f));
            // At -0.25 this scrolls at a quarter of the -1 speed used by the plains and mountain
            // pass scenes.
            ScrollingVelocity = new Vector2(-.25f, 0);
            // SWARM_P, PIRANHA_P and NUM_PIRANHA are handed to the PiranhaSwarms component, which
            // uses them.
            Components.Add(new PiranhaSwarms(this, SWARM_P, PIRANHA_P, NUM_PIRANHA));
            Components.Add(new Powerups(this, 3));
            // The countdown is LENGTH seconds, converted to ticks.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        private int countDown;

        public override void CheckForWin()
        {
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                // Next(2) yields 0 or 1 with equal odds, making this a fair coin between the two
                // follow-up scenes.
                if (Game.Random.Next(2) == 1)
                {
                    string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, message, new JellyfishUnderwaterScene(Game, EmigrantParty));
                }
                else
                {
                    string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, message, new NarwhalUnderwaterScene(Game, EmigrantParty));
                }
            }
        }
    }
}
