using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure {
    /// <summary>
    /// Represents the DinoEggs weapon.
    /// </summary>
    public class DinoEggs : Weapon {
        /// <summary>
        /// The name of the DinoEggs sprite when it's full.
        /// </summary>
        public const string SPRITE        = "Graphics/dinoegg";
        /// <summary>
        /// The name of the DinoEggs sprite when it's empty.
        /// </summary>
        public const string EMPTY_SPRITE  = "Graphics/emptydinoegg";
        /// <summary>
        /// The sound played when the DinoEggs are fired.
        /// </summary>
        public const string SOUND         = "Sounds/arrow";
        /// <summary>
        /// If the player fires the DinoEggs, he cannot fire them again for this amount of time.
        /// </summary>
        public const int FIRE_PERIOD      = 40;
        /// <summary>
        /// How many pixels per frame the dino egg travels.
        /// </summary>
        public const int BULLET_SPEED     = 3;
        /// <summary>
        /// If finite ammo is turned on, the player begins with 20 dino eggs.
        /// </summary>
        public const int FINITE_AMMO      = 20;
        /// <summary>
        /// Declared but not read anywhere in this class.
        /// </summary>
        public const int MIN_FLIGHT       = 5;

        public static readonly Vector2 HANDLE_POSITION = new Vector2(0f, 4f);
        public static readonly Vector2 BARREL_POSITION = new Vector2(2f, 2.5f);

        private Texture2D sprite;
        private Texture2D emptySprite;
        // Used to change out the sprite when the egg is fired.
        private bool hasEgg;

        /// <summary>
        /// Creates a new DinoEggs weapon.
        /// </summary>
        public DinoEggs(Game game, bool finiteAmmo)
            : base(game, game.Content.Load<Texture2D>("Graphics/dinoeggpowerup"), game.LoadSound(SOUND), finiteAmmo ? FINITE_AMMO : INFINITE_AMMO, FIRE_PERIOD) {

            hasEgg = true;
            sprite = Game.Content.Load<Texture2D>(SPRITE);
            emptySprite = Game.Content.Load<Texture2D>(EMPTY_SPRITE);
            SideView = new WeaponView(sprite, HANDLE_POSITION, BARREL_POSITION);
            FrontView = new WeaponView(sprite, HANDLE_POSITION, BARREL_POSITION);
            BackView = new WeaponView(sprite, HANDLE_POSITION, BARREL_POSITION);
        }

        /// <summary>
        /// Changes the sprite when the egg is fired.
        /// </summary>
        public void UpdateViews() {
            Texture2D temp = hasEgg ? sprite : emptySprite;
            SideView.Sprite = temp;
            FrontView.Sprite = temp;
            BackView.Sprite = temp;            
        }

        /// <summary>
        /// Gives the egg back once no ThrownDinoEgg is in the scene, or at once outside an action
        /// scene.
        /// </summary>
        public override void Update(ControlState state) {
            if (!hasEgg) {
                ActionScene scene = Game.CurrentScene as ActionScene;
                if (scene == null) {
                    hasEgg = true;
                    UpdateViews();
                } else {
                    // Any ThrownDinoEgg counts, so only one egg can be in flight at a time.
                    if (!scene.PlayerBullets.Any(p => p is ThrownDinoEgg)) {
                        hasEgg = true;
                        UpdateViews();
                    }
                }
            }
            base.Update(state);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy) {
            // There is no release check, unlike the Falcon, so holding the button throws again as
            // soon as the egg is back and the fire period has passed.
            if (CanFire && hasEgg) {
                // The throw is always passed on as the player's.
                base.Fire(position, direction, scene, false);
                Game.VibrationState.Vibrate(5, 0f, 0.75f);
                // A zero direction starts the fire period but throws nothing, and the egg stays in
                // hand.
                if (direction.Length() != 0) {
                    // Scales the direction to a length of 3 pixels per frame.
                    direction *= BULLET_SPEED / direction.Length();
                    ThrownDinoEgg bullet = new ThrownDinoEgg(scene, position, direction);
                    bullet.MoveCenterTo(position);
                    scene.PlayerBullets.Add(bullet);
                    hasEgg = false;
                    UpdateViews();
                }
            }
        }
    }
}
