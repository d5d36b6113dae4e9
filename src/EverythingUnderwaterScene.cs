/*
 * Runs a timed underwater wagon stage with narwhals, piranha swarms, jellyfish and three powerups
 * at a slow scroll. The constructor sets up the spawners and a countdown of LENGTH seconds.
 * CheckForWin decrements the countdown. At zero it unlocks the Fighting Fish survival mode, then
 * moves on to the swimming transition. GameOver shows a fixed message and then the game-over
 * screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace WagonAdventure
{
    public class EverythingUnderwaterScene : WagonScene
    {
        public const int LENGTH = 20;

        public const string GAME_OVER_MESSAGE = "The party's journey ended there in the deep dark waters of the river.";

        public const string TRANSITION_MESSAGE_A = "They landed on a small island to catch their breath.";
        public const string TRANSITION_MESSAGE_B = "A giant squid blocked their path.";
        
        /// <summary>
        /// Spawn values for the spawners. SWARM_P, PIRANHA_P and NUM_PIRANHA all go to
        /// PiranhaSwarms.
        /// </summary>
        public const double SWARM_P = 0.01;
        public const double PIRANHA_P = 0.1;
        public const int NUM_PIRANHA = 5;
        public const double NARWHAL_P = 0.025;
        public const double JELLYFISH_P = 0.01;

        private int countDown;

        public EverythingUnderwaterScene(Game game, EmigrantParty emigrantParty)
            :base(game, emigrantParty)
        {
            Backdrop = new UnderwaterBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f, PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            // Slow leftward scroll, a quarter unit per tick.
            ScrollingVelocity = new Vector2(-0.25f, 0.0f);
            Components.Add(new Narwhals(this, NARWHAL_P));
            Components.Add(new PiranhaSwarms(this, SWARM_P, PIRANHA_P, NUM_PIRANHA));
            Components.Add(new JellyFishes(this, JELLYFISH_P));
            Components.Add(new Powerups(this, 3));
            // With LENGTH 20, the stage lasts 20 × TICKS_PER_SECOND calls to CheckForWin.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The clamp holds countDown at zero, so every call after the end is reached sets
            // SwitchTo again.
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                // The unlock screen comes first, and the transition scene is passed to it as the
                // screen that follows.
                SwitchTo = new SurvivalUnlockScreen(Game, "Fighting Fish", new OnFootSwimmingTransitionScene(Game, EmigrantParty));
            }
        }
    }
}
