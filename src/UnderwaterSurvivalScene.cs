/*
 * An endless underwater survival mode with a randomly generated party. Piranha swarms, jellyfish,
 * narwhals and unlimited powerups spawn while a counter runs, and every INCREASE_TIME seconds
 * Update raises each spawn chance and the scroll speed, up to a cap. There is no win, so a run
 * lasts until the game-over path hands the counter's value to a high-score screen, together with a
 * fresh scene for the next try.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class UnderwaterSurvivalScene : WagonScene
    {
        public const string SONG = "SurvivalTheme";
        public const string TITLE = "Fighting Fish";

        public const int INCREASE_TIME = 15;

        public const double PIRANHA_P = 0.1;
        public const int NUM_PIRANHA = 7;

        public const double INITIAL_SWARM_P = 0.0025;
        public const double MAX_SWARM_P = 0.0125;
        public const double SWARM_P_INCREMENT = 0.00125;

        public const double INITIAL_JELLYFISH_P = 0.0;
        public const double MAX_JELLYFISH_P = 0.005;
        public const double JELLYFISH_P_INCREMENT = 0.000625; // half

        public const double INITIAL_NARWHAL_P = 0.005;
        public const double MAX_NARWHAL_P = 0.015;
        public const double NARWHAL_P_INCREMENT = 0.00125;

        public const float INITIAL_SCROLLING = -0.25f;
        public const float MAX_SCROLLING = -0.75f;
        public const float SCROLLING_INCREMENT = -0.0625f;
        
        private SurvivalModeCounter counter;
        private PiranhaSwarms piranhas;
        private Narwhals narwhals;
        private JellyFishes jellyFishes;

        private int increaseCounter;

        public UnderwaterSurvivalScene(Game game)
            : base(game, EmigrantParty.Random(game))
        {
            Backdrop = new UnderwaterBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3 + PlayArea.Max.X * 1.0f / 3, PlayArea.Min.Y * 1.0f / 2 + PlayArea.Max.Y * 1.0f / 2));

            ScrollingVelocity = new Vector2(INITIAL_SCROLLING, 0);

            counter = new SurvivalModeCounter(this, Vector2.Zero);
            // The centre Y is the safe area's bottom minus half the counter's height, so the
            // counter's bottom edge sits on the safe area's bottom, centred across it.
            counter.MoveCenterTo(new Vector2(Game.TitleSafeArea.Center.X, Game.TitleSafeArea.Max.Y - counter.Bounds.Height / 2));

            BackgroundObjects.Add(counter);

            // INFINITE is passed where the other scenes give a count.
            Components.Add(new Powerups(this, WagonAdventure.Powerups.INFINITE));
            
            piranhas = new PiranhaSwarms(this, INITIAL_SWARM_P, PIRANHA_P, NUM_PIRANHA);
            Components.Add(piranhas);

            jellyFishes = new JellyFishes(this, INITIAL_JELLYFISH_P);
            Components.Add(jellyFishes);

            narwhals = new Narwhals(this, INITIAL_NARWHAL_P);
            Components.Add(narwhals);

            increaseCounter = Game.TICKS_PER_SECOND * INCREASE_TIME;

            Song = SONG;
        }

        public override void Update(ControlState state)
        {
            increaseCounter = Math.Max(increaseCounter - 1, 0);

            if (increaseCounter == 0)
            {
                increaseCounter = Game.TICKS_PER_SECOND * INCREASE_TIME;

                // Each value grows only while it is below its cap. The swarm chance goes 0.0025,
                // 0.00375 and so on toward 0.0125, roughly eight raises or about two minutes at 15
                // s each. The jellyfish and narwhal chances take about eight steps as well.
                if (piranhas.SwarmP < MAX_SWARM_P)
                {
                    piranhas.SwarmP += SWARM_P_INCREMENT;
                }

                if (jellyFishes.EnemyP < MAX_JELLYFISH_P)
                {
                    jellyFishes.EnemyP += JELLYFISH_P_INCREMENT;
                }

                if (narwhals.EnemyP < MAX_NARWHAL_P)
                {
                    narwhals.EnemyP += NARWHAL_P_INCREMENT;
                }

                // The velocity is negative, so greater than MAX_SCROLLING means slower than the
                // cap. Starting at -0.25, it falls by 0.0625 per round and reaches -0.75 after
                // eight rounds, then stays there.
                if (ScrollingVelocity.X > MAX_SCROLLING)
                {
                    ScrollingVelocity = new Vector2(ScrollingVelocity.X + SCROLLING_INCREMENT, 0);
                }
            }

            base.Update(state);
        }

        public override void GameOver()
        {
            // A new UnderwaterSurvivalScene rolls a new random party, so the high-score screen is
            // given a fresh run rather than this one.
            SwitchTo = new SurvivalNewHighScoreScreen(Game, TITLE, new UnderwaterSurvivalScene(Game), counter.Counter);
        }

        public override void CheckForWin()
        {

        }
    }
}
