using Microsoft.Xna.Framework;

namespace WagonAdventure {
    /// <summary>
    /// Represents the Bow weapon.
    /// </summary>
    public class Bow : Weapon {
        /// <summary>
        /// The name of the Bow sprite when it's in a side view.
        /// </summary>
        public const string SIDE_SPRITE = "Graphics/bow";
        /// <summary>
        /// The name of the Bow sprite when it's in a front view.
        /// </summary>
        public const string FRONT_SPRITE = "Graphics/bowfront";
        /// <summary>
        /// The name of the Bow sprite when it's in a back view.
        /// </summary>
        public const string BACK_SPRITE = "Graphics/bowback";
        /// <summary>
        /// The name of the sound played when the Bow is fired.
        /// </summary>
        public const string SOUND = "Sounds/arrow";
        /// <summary>
        /// The amount of ammo the Bow comes with.
        /// </summary>
        public const int AMMO = 10;
        /// <summary>
        /// The amount of time after a bow is fired before the player or enemy may fire it again.
        /// </summary>
        public const int FIRE_PERIOD = 30;
        /// <summary>
        /// How many pixels per frame the Arrow travels.
        /// </summary>
        public const int ARROW_SPEED = 4;
        /// <summary>
        /// How many pixels per frame the Arrow travels when fired by an enemy.
        /// </summary>
        public const int ENEMY_ARROW_SPEED = 3;


        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0f, 2f);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(2f, 2.5f);

        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0f, 2f);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(0.5f, 2f);

        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0f, 2f);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(0.5f, 2f);
        
        public Bow(Game game)            
            : base(game,game.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Graphics/bowpowerup"), game.LoadSound(SOUND), AMMO, FIRE_PERIOD) {

            SideView = new WeaponView(game.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(SIDE_SPRITE),SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(FRONT_SPRITE), FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(BACK_SPRITE), BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        /// <summary>
        /// The enemy flag chooses both the arrow speed and which bullet list gets the arrow. Only
        /// the player's shots vibrate the controller.
        /// </summary>
        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy) {
            if (CanFire) {
                base.Fire(position, direction, scene, firedByEnemy);
                if (!firedByEnemy)
                    Game.VibrationState.Vibrate(7, 0f, 1f);

                // A zero direction uses up the fire period but fires no arrow.
                if (direction.Length() != 0) {

                    // Scales the direction to 3 pixels per frame for enemies and 4 for the player;
                    // (0,2) becomes (0,4) for the player.
                    direction *= (firedByEnemy?Bow.ENEMY_ARROW_SPEED:Bow.ARROW_SPEED) / direction.Length();
                    Arrow bullet = new Arrow(scene, position, direction);
                    bullet.MoveCenterTo(position);
                    if (firedByEnemy)
                        scene.EnemyBullets.Add(bullet);
                    else
                        scene.PlayerBullets.Add(bullet);
                }
            }
        }


    }
}
