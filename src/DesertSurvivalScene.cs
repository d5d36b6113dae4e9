/*
 * Runs an endless desert wagon stage whose difficulty rises on a fixed timer. The constructor
 * builds a random party, places the wagon, and adds a score counter, unlimited powerups and
 * spawners for snakes, giant scorpions and vultures. Update counts ticks down. Every INCREASE_TIME
 * seconds it raises each spawner's EnemyP toward its cap and makes the leftward scroll faster.
 * CheckForWin is empty, so the run ends only through GameOver. GameOver hands the counter's value
 * and a freshly built scene to the high-score screen.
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
    public class DesertSurvivalScene : WagonScene
    {
        public const string SONG = "SurvivalTheme";
        
        public const string TITLE = "Just Deserts";

        /// <summary>
        /// Seconds between difficulty steps. It is multiplied by TICKS_PER_SECOND wherever the tick
        /// countdown is reset.
        /// </summary>
        public const int INCREASE_TIME = 15;

        /// <summary>
        /// Start value, cap and step for the snake spawner's EnemyP. Scorpions and vultures use the
        /// same numbers. 0.003 reaches 0.005 after eight steps, which is 8 × 15 = 120 seconds.
        /// </summary>
        public const double INITIAL_SNAKE_P = 0.003;
        public const double MAX_SNAKE_P = 0.005;
        public const double SNAKE_P_INCREMENT = 0.00025;

        public const double INITIAL_SCORPION_P = 0.003;
        public const double MAX_SCORPION_P = 0.005;
        public const double SCORPION_P_INCREMENT = 0.00025;

        public const double INITIAL_VULTURE_P = 0.003;
        public const double MAX_VULTURE_P = 0.005;
        public const double VULTURE_P_INCREMENT = 0.00025;

        /// <summary>
        /// Scroll speeds are negative because the world moves left, so "max" means the most
        /// negative value. That is why Update compares with &gt; MAX_SCROLLING. Starting at -1.0
        /// and stepping by -0.125, the scroll reaches -2.0 after eight steps.
        /// </summary>
        public const float INITIAL_SCROLLING = -1.0f;
        public const float MAX_SCROLLING = -2.0f;
        public const float SCROLLING_INCREMENT = -0.125f;

        private SurvivalModeCounter counter;

        private Snakes snakes;
        private GiantScorpions scorpions;
        private Vultures vultures;

        /// <summary>
        /// Ticks left until the next difficulty step.
        /// </summary>
        private int increaseCounter;

        public DesertSurvivalScene(Game game)
            :base(game, EmigrantParty.Random(game))
        {
            Backdrop = new DesertBackdrop(this);
            // Places the player one third of the way across from the left edge and halfway down
            // the play area.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f, PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            ScrollingVelocity = new Vector2(INITIAL_SCROLLING, 0.0f);

            counter = new SurvivalModeCounter(this, Vector2.Zero);
            // Centres the counter horizontally in the title-safe area and sets its bottom edge on
            // that area's bottom edge.
            counter.MoveCenterTo(new Vector2(Game.TitleSafeArea.Center.X, Game.TitleSafeArea.Max.Y - counter.Bounds.Height / 2.0f));
            BackgroundObjects.Add(counter);
            
            // Passing INFINITE here, where timed stages pass a small count, is the one difference in how
            // powerups are set up.
            Components.Add(new Powerups(this, WagonAdventure.Powerups.INFINITE));

            snakes = new Snakes(this, INITIAL_SNAKE_P);
            Components.Add(snakes);
            
            scorpions = new GiantScorpions(this, INITIAL_SCORPION_P);
            Components.Add(scorpions);

            vultures = new Vultures(this, INITIAL_VULTURE_P);
            Components.Add(vultures);

            increaseCounter = INCREASE_TIME * Game.TICKS_PER_SECOND;

            Song = SONG;
        }

        public override void Update(ControlState state)
        {
            // Clamping at zero keeps the counter from going negative. It hits zero once per
            // interval and is reset straight away inside the branch below.
            increaseCounter = Math.Max(increaseCounter - 1, 0);

            if (increaseCounter == 0)
            {
                increaseCounter = INCREASE_TIME * Game.TICKS_PER_SECOND;
                // Each value is checked against its cap before the step is added. Once a value
                // reaches its cap, it stops changing.
                if (snakes.EnemyP < MAX_SNAKE_P)
                {
                    snakes.EnemyP += SNAKE_P_INCREMENT;
                }
                if (scorpions.EnemyP < MAX_SCORPION_P)
                {
                    scorpions.EnemyP += SCORPION_P_INCREMENT;
                }
                if (vultures.EnemyP < MAX_VULTURE_P)
                {
                    vultures.EnemyP += VULTURE_P_INCREMENT;
                }
                // This is true while the scroll is still slower than the cap (less negative). Each
                // step makes it more negative.
                if (ScrollingVelocity.X > MAX_SCROLLING)
                {
                    ScrollingVelocity = new Vector2(ScrollingVelocity.X + SCROLLING_INCREMENT, 0.0f);
                }
            }

            base.Update(state);
        }


        public override void GameOver()
        {
            // The high-score screen receives the stage title, a brand-new DesertSurvivalScene and
            // the counter's final value.
            SwitchTo = new SurvivalNewHighScoreScreen(Game, TITLE, new DesertSurvivalScene(Game), counter.Counter);
        }

        /// <summary>
        /// Left empty so this stage never ends in a win.
        /// </summary>
        public override void CheckForWin()
        {
        }
    }
}
