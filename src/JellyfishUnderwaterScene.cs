/*
 * Runs a timed underwater wagon scene with jellyfish, piranha swarms and powerups while the
 * backdrop scrolls slowly left. CheckForWin counts LENGTH seconds of ticks down to zero, then
 * picks one of two follow-ups at random. One is a narwhal message leading to
 * EverythingUnderwaterScene; the other is a SurvivalUnlockScreen for "Fighting Fish" leading to
 * OnFootSwimmingTransitionScene. GameOver shows a fixed message and ends the game.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Jellyfish attack the wagon underwater
    /// </summary>
    public class JellyfishUnderwaterScene : WagonScene
    {
        public const int LENGTH = 20;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there in a mess of jellyfish " +
            "and wagon parts.";
        public const string TRANSITION_MESSAGE = "And angry narwhals.";

        public const double SWARM_P = 0.01;
        public const double PIRANHA_P = 0.1;
        public const int NUM_PIRANHA = 5;
        public const double JELLYFISH_P = 0.02;

        private int countDown;

        public JellyfishUnderwaterScene(Game game, EmigrantParty emigrantParty)
            :
            base(game, emigrantParty)
        {
            Backdrop = new UnderwaterBackdrop(this);

            // Places the player a third of the way across and vertically centred.
            PlayerCharacter.MoveCenterTo(new Vector2(2f / 3f * PlayArea.Min.X + 1f / 3f * PlayArea.Max.X,
                1f / 2f * PlayArea.Min.Y + 1f / 2f * PlayArea.Max.Y));

            ScrollingVelocity = new Vector2(-0.25f, 0);

            Components.Add(new JellyFishes(this, JELLYFISH_P));
            Components.Add(new PiranhaSwarms(this, SWARM_P, PIRANHA_P, NUM_PIRANHA));
            Components.Add(new Powerups(this, 3));

            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero as in the other timed scenes. The random branch below is drawn again
            // on every call made after time runs out.
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                // Next(2) splits the ending: 0 shows TRANSITION_MESSAGE first, and any other value
                // goes straight to the unlock screen with no message.
                int r = Game.Random.Next(2);

                if (r == 0)
                {
                    string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                    SwitchTo = new MessageScreen(Game, message,
                        new EverythingUnderwaterScene(Game, EmigrantParty));
                }
                else
                {
                    SwitchTo = new SurvivalUnlockScreen(Game, "Fighting Fish", new OnFootSwimmingTransitionScene(Game, EmigrantParty));
                }
            }
        }
    }
}
