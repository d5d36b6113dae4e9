/*
 * Runs a timed desert wagon stage with randomly spawning snakes, giant scorpions and powerups.
 * When the timer ends, a coin flip decides the next stage. One branch advances the party's day
 * count and moves to a faster scorpion stage behind a message screen. The other shows a survival
 * unlock screen leading to an on-foot desert transition. Losing shows a game-over message.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class ScorpionAttackDesertScene : WagonScene
    {
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  Their wagon was slowly buried under the hot sands of the desert.";
        public const string TRANSITION_MESSAGE = "Afraid of running out of water, they traveled faster.";
        /// <summary>
        /// Per-update spawn probabilities passed to the Snakes and GiantScorpions components.
        /// </summary>
        public const double SNAKE_P = 0.01;
        public const double SCORPION_P = 0.01;

        /// <summary>
        /// Stage length in seconds, converted to ticks in the constructor.
        /// </summary>
        public const int TIME = 20;
        public const int MAX_DAYS = 10;

        /// <summary>
        /// Ticks left in the stage, counted down in CheckForWin and clamped at zero.
        /// </summary>
        private int counter;

        public ScorpionAttackDesertScene(Game game, EmigrantParty emigrantParty) :
            base(game, emigrantParty)
        {
            Backdrop = new DesertBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            Components.Add(new Snakes(this, SNAKE_P));
            Components.Add(new GiantScorpions(this, SCORPION_P));
            Components.Add(new Powerups(this, 3));


            ScrollingVelocity = new Vector2(-1.0f, 0.0f);
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = 
                new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            counter = System.Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                if (Game.Random.Next(2) == 1)
                {
                    // Adds 1 to MAX_DAYS days. For example, Next returning 0 advances one day.
                    EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                    // The day header sits on its own line before the transition text.
                    string message = "Day " + EmigrantParty.Day + "\n ";

                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                    SwitchTo =
                        new MessageScreen(Game, message, new FastScorpionAttackDesertScene(Game, EmigrantParty));
                }
                else
                {
                    // This branch leaves the day count unchanged.
                    SwitchTo = new SurvivalUnlockScreen(Game, "Just Deserts",
                        new OnFootDesertTransitionScene(Game, EmigrantParty));
                }
            }
        }
    }
}
