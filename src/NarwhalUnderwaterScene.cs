/*
 * Runs an underwater wagon stage that lasts LENGTH seconds' worth of ticks while narwhals, piranha
 * swarms and powerups spawn around a slowly scrolling backdrop. When the countdown in CheckForWin
 * reaches zero, a coin flip either shows the jellyfish message and leads into
 * EverythingUnderwaterScene, or shows a survival unlock screen before
 * OnFootSwimmingTransitionScene. GameOver shows the loss message followed by the game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class NarwhalUnderwaterScene : WagonScene
    {
        public const int LENGTH = 20;

        public const string GAME_OVER_MESSAGE =
            "The party's journey ended there in a mess of bloody narwhal horns.";

        public const string TRANSITION_MESSAGE =
            "And poisonous jellyfish.";

        /// <summary>
        /// SWARM_P, PIRANHA_P and NUM_PIRANHA are passed to PiranhaSwarms in that order; how they
        /// are applied is decided there.
        /// </summary>
        public const double SWARM_P = .01;
        public const double PIRANHA_P = .1;
        public const int NUM_PIRANHA = 5;

        public const double NARWHAL_P = .05;

        private int countDown;

        public NarwhalUnderwaterScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new UnderwaterBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3,
                                                     PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));

            // A quarter of the -1 scroll speed used by the rafting and desert scenes.
            ScrollingVelocity = new Vector2(-0.25f, 0);

            Components.Add(new Narwhals(this, NARWHAL_P));
            Components.Add(new PiranhaSwarms(this, SWARM_P, PIRANHA_P, NUM_PIRANHA));

            Components.Add(new Powerups(this, 3));

            // The countdown drops by one on each CheckForWin call and is clamped at zero.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                         new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                // Equal odds between the two ways out of this stage.
                int transitionDecision = Game.Random.Next(2);

                if (transitionDecision == 0)
                {
                    string formattedTransitionMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                    SwitchTo = new MessageScreen(Game, formattedTransitionMessage, new EverythingUnderwaterScene(Game, EmigrantParty));
                }
                else
                {
                    // Unlocks "Fighting Fish" on the survival unlock screen, then continues to the
                    // swimming transition.
                    SwitchTo = new SurvivalUnlockScreen(Game, "Fighting Fish",
                        new OnFootSwimmingTransitionScene(Game, EmigrantParty));
                }
            }
        }
    }
}
