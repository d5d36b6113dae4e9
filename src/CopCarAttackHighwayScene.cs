/*
 * A highway chase in which police cars arrive one after another, five in total. It starts with a
 * single calm car. Update brings in the next car only when no enemies are left, and CheckForWin
 * decides when calm turns to attack. Calm ends when any police car stops reporting calm or when
 * the timer runs out. At that point, scrolling speeds up, every police car present is made angry,
 * and a message plays before returning to this same scene. Once all cars are gone and no
 * explosions remain, the party moves on to the helicopter scene.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class CopCarAttackHighwayScene : WagonScene
    {
        public const string        TRANSITION_MESSAGE_A = "The men in the metal wagons opened fire.";
        public const string        TRANSITION_MESSAGE_B = "The men had some kind of flying machine.";
        public const string        GAME_OVER_MESSAGE = "The party's journey ended there.  The men in the metal wagons shot the ox for fun.";
        /// <summary>
        /// The calm phase lasts at most this many seconds.
        /// </summary>
        public const int           TIME = 5;
        public const int           NUM_COPS = 5;
        // === State ===
        private int                copsLeft;
        private bool               peaceful;
        private int                counter;

        // === Constructors ===
        public CopCarAttackHighwayScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new HighwayBackdrop(this);

            // Place the player character.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3, PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));

            // Add components to the scene.
            Components.Add(new Powerups(this, 3));

            // Setup the scroll speed
            ScrollingVelocity = new Vector2(-1, 0);

            // The first car, placed just right of the play area, is created with true, unlike the
            // later ones.
            CopCar car = new CopCar(this, Vector2.Zero, true);
            PlaceRightOfPlayArea(car);
            EnemyCharacters.Add(car);

            peaceful = true;
            // One car already exists, so four more remain to spawn.
            copsLeft = NUM_COPS - 1;

            counter = TIME * Game.TICKS_PER_SECOND;
        }

        // === Methods ===
        public override void GameOver()
        {
            SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            // Counts down every call; only the calm phase reads it.
            counter = System.Math.Max(counter - 1, 0);
            if (copsLeft == 0 && EnemyCharacters.Count == 0)
            {
                // Make sure there's no explosions
                if (BackgroundObjects.Count(b => b as Explosion != null) == 0)
                {
                    string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(this.Game, message, new PoliceHelicopterAttackHighwayScene(this.Game, this.EmigrantParty));
                    return;
                }
            }
            if (peaceful)
            {
                // Calm lasts only while no police car reports Peaceful as false, and only while
                // the timer is not zero.
                peaceful = EnemyCharacters.Count(c => c as CopCar != null && !(c as CopCar).Peaceful) == 0;
                peaceful = peaceful && counter != 0;
                if (!peaceful)
                {
                    // Doubles the scroll speed for the attack phase.
                    ScrollingVelocity = new Vector2(-2, 0);
                    foreach (EnemyCharacter ec in EnemyCharacters)
                    {
                        if (ec as CopCar != null)
                        {
                            (ec as CopCar).BecomeAngry();
                        }
                    }
                    // Show a transition message and return
                    string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    // Passing this scene as the next one means play resumes here after the
                    // message.
                    SwitchTo = new MessageScreen(this.Game, message, this);
                    // The calm check runs only until the first switch, because peaceful stays
                    // false afterward.
                    return;
                }
            }
        }

        public override void Update(ControlState state)
        {
            // Spawns before base.Update, so a new car joins the same update that found the field
            // empty.
            if (EnemyCharacters.Count == 0 && copsLeft > 0)
            {
                copsLeft--;
                CopCar car = new CopCar(this, Vector2.Zero, false);
                PlaceRightOfPlayArea(car);
                EnemyCharacters.Add(car);
            }
            base.Update(state);
        }
    }
}
