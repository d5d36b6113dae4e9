using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Diagnostics.Contracts;


namespace WagonAdventure {
    /// <summary>
    /// Represents the Falcon that can be thrown across the screen and called back.
    /// </summary>
    public class Falcon : Weapon {
        /// <summary>
        /// The name of the Falcon sprite.
        /// </summary>
        public const string SPRITE = "Graphics/falconperched";
        /// <summary>
        /// The name of the Falcon sprite when the Falcon has been thrown.
        /// </summary>
        public const string EMPTY_SPRITE = "Graphics/emptyfalconperched";
        /// <summary>
        /// The name of the sound played when the Falcon is thrown.
        /// </summary>
        public const string SOUND = "Sounds/falcon";
        public static readonly Vector2 HANDLE_POSITION = new Vector2(0f, 4f);
        public static readonly Vector2 BARREL_POSITION = new Vector2(1.5f, 0.5f);
        /// <summary>
        /// Once the Falcon is thrown, the player cannot throw it again until this amount of time passes.
        /// </summary>
        public const int FIRE_PERIOD = 40;
        /// <summary>
        /// How many pixels per frame the thrown Falcon travels.
        /// </summary>
        public const int BULLET_SPEED = 3;
        /// <summary>
        /// The amount of ammo the player has if the infinite ammo state isn't active.
        /// </summary>
        public const int FINITE_AMMO = 20;
        /// <summary>
        /// If it's been less than MIN_FLIGHT since it was last thrown, the Falcon will neither
        /// fly back to the player nor can the player throw it again.  MIN_FLIGHT is useful because
        /// this game uses a single button for throwing the Falcon and sending it back to the player.
        /// </summary>
        public const int MIN_FLIGHT = 5;

        // Holds the sprite so we can quickly update the Weapon views if a new Falcon is found.
        private Texture2D sprite;
        // Holds the emptySprite so we can quickly update the Weapon views if the player throws his Falcon.
        private Texture2D emptySprite;

        // Whether the player holds the Falcon; false while it is flying through the scene.
        private bool hasFalcon;

        // Set once the shoot button has been let go, so holding the button doesn't throw the Falcon again.
        private bool release;
              
        /// <summary>
        /// Creates a new Falcon weapon.
        /// </summary>
        public Falcon(Game game, bool finiteAmmo)
            : base(game,game.Content.Load<Texture2D>("Graphics/falconpowerup"), game.LoadSound(SOUND), finiteAmmo ?  FINITE_AMMO : INFINITE_AMMO, FIRE_PERIOD) {

            hasFalcon = true;
            release = true;

            sprite = Game.Content.Load<Texture2D>(SPRITE);
            emptySprite = Game.Content.Load<Texture2D>(EMPTY_SPRITE);
            SideView = new WeaponView(sprite, HANDLE_POSITION, BARREL_POSITION);
            FrontView = new WeaponView(sprite, HANDLE_POSITION, BARREL_POSITION);
            BackView = new WeaponView(sprite, HANDLE_POSITION, BARREL_POSITION);
        }

        /// <summary>
        /// Shows the empty sprite while the Falcon is thrown.
        /// </summary>
        public void UpdateViews() {
            Texture2D temp = hasFalcon ? sprite : emptySprite;
            SideView.Sprite = temp;
            FrontView.Sprite = temp;
            BackView.Sprite = temp;
        }

        /// <summary>
        /// Whether the player currently holds the Falcon.  This is a convenience property so we
        /// don't have to dig through the views.
        /// </summary>
        public bool HasFalcon {
            get {
                return hasFalcon;
            }
            set {
                hasFalcon = value;
                UpdateViews();
            }
        }
                
        /// <summary>
        /// Each frame works out whether the shoot control counts as a release, passes it to a
        /// flying Falcon, and gives the Falcon back once none is left in the scene.
        /// </summary>
        public override void Update(ControlState state) {
            // FireCounter counts down from FirePeriod after a throw, so with FIRE_PERIOD 40 and
            // MIN_FLIGHT 5 a release only counts once the counter is below 35.
            bool falconCanHaveBeenReleased = FirePeriod - FireCounter > MIN_FLIGHT;
            // A release needs the button up and no shoot direction held, so aiming with the stick
            // alone never calls the Falcon back.
            bool falconIsBeingReleased = !state.ShootHeld && state.ShootDirection.Length() == 0 && falconCanHaveBeenReleased;
            // Once set, release stays true until the next throw clears it; it only becomes true
            // while the player holds the Falcon.
            release = release || falconIsBeingReleased && hasFalcon;
            if (!hasFalcon && Game.CurrentScene is ActionScene) {
                ActionScene scene = Game.CurrentScene as ActionScene;

                // Try to figure out if the falcon is still in the scene.  If it is not, set hasFalcon to true.
                // We don't do this if the Falcon is still in the scene because the player can't shoot the
                // Falcon again if it's still in the scene.
                bool falconIsInScene = false;
                // Any FlyingFalcon among the player bullets keeps hasFalcon false, and each one is
                // told to fly back on a release.
                foreach (Projectile bullet in scene.PlayerBullets) {
                    FlyingFalcon falcon = bullet as FlyingFalcon;
                    if (falcon != null) {
                        falconIsInScene = true;
                        if (falconIsBeingReleased)
                            falcon.FlyBack = true;
                    }
                }
                // With no Falcon left in the scene, it returns to the player even if it never flew
                // back.
                if (!falconIsInScene) {
                    hasFalcon = true;
                    UpdateViews();
                }
            } else if (!hasFalcon) {
                // Outside an action scene the Falcon is always returned to the player.
                hasFalcon = true;
                UpdateViews();
            }
            // The base update runs last, after the Falcon state for this frame is settled.
            base.Update(state);
        }

        /// <summary>
        /// Throws the Falcon if the player holds it and has let go of the shoot button since
        /// the last throw.
        /// </summary>
        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy) {
            // All three must hold: the fire period has passed, the Falcon is in hand, and the
            // button was let go since the last throw.
            if (CanFire && hasFalcon && release) {
                // The throw is always passed on as the player's, whatever firedByEnemy says.
                base.Fire(position, direction, scene, false);
                release = false;
                Game.VibrationState.Vibrate(5, 0f, 0.75f);

                // A zero direction starts the fire period and vibration but creates no Falcon, so
                // hasFalcon stays true.
                if (direction.Length() != 0) {
                    // Scales the direction to a length of BULLET_SPEED, for example (3,4) of
                    // length 5 becomes (1.8,2.4).
                    direction *= BULLET_SPEED / direction.Length();
                    FlyingFalcon falcon = new FlyingFalcon(scene, position, direction);
                    falcon.MoveCenterTo(position);
                    scene.PlayerBullets.Add(falcon);
                    // hasFalcon is cleared only after the FlyingFalcon is in PlayerBullets, so the
                    // next Update finds it in the scene.
                    hasFalcon = false;
                    UpdateViews();
                }
            }
        }

    }
}
