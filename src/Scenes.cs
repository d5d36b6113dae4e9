using System;
using System.Linq;
using Microsoft.Xna.Framework;


namespace WagonAdventure
{
    /// <summary>
    /// A short underwater scene that leads into the piranha attack.
    /// </summary>
    public class IntroUnderwaterScene : WagonScene
    {
        public const int LENGTH = 3;
        /// <summary>
        /// The message displayed in a PauseMenuScene if the player dies in this
        /// scene.
        /// </summary>
        public const string GAME_OVER_MESSAGE = "The party's journey ended there" +
                                                " with their wagon at the bottom of the river.";
        /// <summary>
        /// The message displayed in a MessageScene when the player survives
        /// this scene.
        /// </summary>
        public const string TRANSITION_MESSAGE = "They faced deadly piranhas.";
        /// <summary>
        /// Max days that pass.
        /// </summary>
        public const int MAX_DAYS = 10;

        /// <summary>
        /// Frames left before the scene moves on; it starts at LENGTH seconds in the constructor.
        /// </summary>
        private int countDown;

        /// <summary>
        /// Creates the underwater intro scene.
        /// </summary>
        public IntroUnderwaterScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new UnderwaterBackdrop(this);

            // Puts the player one third of the way across the play area and centred vertically.
            PlayerCharacter.MoveCenterTo(new Vector2((2 * PlayArea.Min.X + 1 * PlayArea.Max.X) / 3, (PlayArea.Min.Y + PlayArea.Max.Y) / 2));
            ScrollingVelocity = new Vector2(-0.25f, 0);
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        /// <summary>
        /// Runs once per frame check, so with 180 frames of countdown the scene ends after 180
        /// checks.
        /// </summary>
        public override void CheckForWin()
        {
            // Clamped at zero, so the switch is requested again on every check after the countdown
            // runs out.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                string transitionMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, transitionMessage, new PiranhaAttackUnderwaterScene(Game, EmigrantParty));
            }
        }
    }    
    /// <summary>
    /// A survive the mountain pass for as long as you can by fighting devil wolves scene.  This scene
    /// increasingly gets more difficult until the player loses.
    /// </summary>
    public class MountainPassSurvivalScene : WagonScene
    {
        /// <summary>
        /// Song played during this scene.
        /// </summary>
        public const string SONG = "SurvivalTheme";
        /// <summary>
        /// Title under which the high score is recorded.
        /// </summary>
        public const string TITLE = "Howlin Good Time";
        /// <summary>
        /// How often the P of a new wolf appearing should be incremented.
        /// </summary>
        public const int INCREASE_TIME = 15;
        /// <summary>
        /// Initial probability of a devil wolf appearing.
        /// </summary>
        public const double INITIAL_WOLVES_P = 0.05;
        /// <summary>
        /// The maximum probability of a devil wolf appearing.
        /// </summary>
        public const double MAX_WOLVES_P = 0.25;
        /// <summary>
        /// The amount the probability of a devil wolf appearing is incremented.
        /// </summary>
        public const double WOLVES_P_INCREMENT = 0.0125;
        /// <summary>
        /// The initial velocity of the wagon.
        /// </summary>
        public const float INITIAL_SCROLLING = -1f;
        /// <summary>
        /// The maximum velocity of the wagon.
        /// </summary>
        public const float MAX_SCROLLING = -2f;
        /// <summary>
        /// The amount the velocity of the wagon is incremented.
        /// </summary>
        public const float SCROLLING_INCREMENT = -0.125f;

        private SurvivalModeCounter counter;
        private Wolves wolves;        
        private int increaseCounter;

        /// <summary>
        /// Each survival run starts with a random party, and the replay after game over builds
        /// another.
        /// </summary>
        public MountainPassSurvivalScene(Game game) : base(game, EmigrantParty.Random(game))
        {
            Backdrop = new MountainPassBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2((2 * PlayArea.Min.X + 1 * PlayArea.Max.X) / 3, (PlayArea.Min.Y + PlayArea.Max.Y) / 2));
            ScrollingVelocity = new Vector2(INITIAL_SCROLLING, 0);

            counter = new SurvivalModeCounter(this, Vector2.Zero);
            counter.MoveCenterTo(new Vector2(Game.TitleSafeArea.Center.X, Game.TitleSafeArea.Max.Y - counter.Bounds.Height/2));
            BackgroundObjects.Add(counter);
            
            // INFINITE is passed where the other scenes pass a count of 3.
            Components.Add(new Powerups(this, WagonAdventure.Powerups.INFINITE));

            wolves = new Wolves(this, INITIAL_WOLVES_P, Wolves.INFINITE);
            Components.Add(wolves);
            // 60 times INCREASE_TIME; at 60 updates a second this is one difficulty step every 15
            // seconds.
            increaseCounter = Game.TICKS_PER_SECOND * INCREASE_TIME;
            Song = SONG;
        }

        public override void Update(ControlState state)
        {
            // Once the counter reaches zero it is reset and both the wolf chance and the scroll
            // speed go up by one step.
            increaseCounter = Math.Max(increaseCounter-1, 0);
            if (increaseCounter == 0) {
                increaseCounter = Game.TICKS_PER_SECOND * INCREASE_TIME;
                // From 0.05 in steps of 0.0125 the check stops raising the chance after 16 steps,
                // at about 0.25; floating-point error can let one more step through.
                if (wolves.EnemyP < MAX_WOLVES_P)
                    wolves.EnemyP += WOLVES_P_INCREMENT;
                // The velocity is negative, so growing speed means moving toward MAX_SCROLLING:
                // from -1 in steps of -0.125 it reaches -2 after 8 steps.
                if (ScrollingVelocity.X > MAX_SCROLLING)
                    ScrollingVelocity = new Vector2(ScrollingVelocity.X+SCROLLING_INCREMENT, 0f);
            }
            base.Update(state);
        }

        public override void GameOver()
        {
            // The score recorded is the survival counter value at death, and the screen gets a new
            // survival scene to replay.
            SwitchTo = new SurvivalNewHighScoreScreen(Game, TITLE,new MountainPassSurvivalScene(Game), counter.Counter);
        }

        /// <summary>
        /// Left empty: this scene only ends through GameOver.
        /// </summary>
        public override void CheckForWin()
        {            
        }

    }
    /// <summary>
    /// A scene that requires the player survive a police helicopter attack.
    /// </summary>
    public class PoliceHelicopterAttackHighwayScene : WagonScene
    {
        /// <summary>
        /// The message displayed in MessagesScene when the player survives
        /// this scene.
        /// </summary>
        public const string TRANSITION_MESSAGE = "They managed to survive the attack." + 
                                                 "  They decided to travel off the trail to avoid further attention.";
        /// <summary>
        /// The message displayed in a PauseMenuScene if the player dies in this
        /// scene.
        /// </summary>
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  " + 
                                                "More men arrived and hauled the wreckage of their wagon off the trail.";

        public PoliceHelicopterAttackHighwayScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new HighwayBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2((2 * PlayArea.Min.X + 1 * PlayArea.Max.X) / 3, (PlayArea.Min.Y + PlayArea.Max.Y) / 2));

            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Vector2(-2, 0);

            // The only enemy at start, placed just right of the play area.
            PoliceHelicopter pc = new PoliceHelicopter(this, Vector2.Zero,true);
            PlaceRightOfPlayArea(pc);
            EnemyCharacters.Add(pc);
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The player wins once every enemy is gone and every explosion has finished, so the
            // last blast plays out before the message.
            if (EnemyCharacters.Count == 0) {
                if (BackgroundObjects.Count(b => b is Explosion) == 0) {
                    string transitionMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                    // Winning here unlocks the modern wagon type before the ending scene.
                    SwitchTo = new MessageScreen(Game, transitionMessage, new WagonUnlockScreen(Game, new ModernWagonType(Game), new EndingTransitionScene(Game,EmigrantParty)));
                }
            }
        }
    }
}
