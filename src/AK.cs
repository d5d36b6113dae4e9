/*
 * A weapon with side, front and back views and a fixed ammo count. Fire only acts when the base
 * class reports CanFire. It first runs the base Fire, then builds one bullet whose velocity is the
 * given direction rescaled to a fixed speed. Enemy shots are slower and go into the scene's enemy
 * bullet list. Player shots also trigger a vibration and go into the player bullet list.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class AK : Weapon
    {
        public const string SIDE_SPRITE = "Graphics/ak";
        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(1, 1);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(5, 0.5f);

        public const string FRONT_SPRITE = "Graphics/akfront";
        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(0.5f, 0.5f);

        public const string BACK_SPRITE = "Graphics/akback";
        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(0.5f, 0.5f);

        public const string SOUND = "Sounds/ak";
        public const int AMMO = 50;
        public const int FIRE_PERIOD = 5;

        public const int BULLET_SPEED = 3;
        public const int ENEMY_BULLET_SPEED = 2;

        /// <summary>
        /// The pickup texture, sound, ammo and fire period go to the base Weapon; the three
        /// directional views are built afterwards from the constants above.
        /// </summary>
        public AK(Game game) :
            base(game, game.Content.Load<Texture2D>("Graphics/akpowerup"), game.LoadSound(SOUND), AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE), SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE), FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE), BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy)
        {
            // When CanFire is false the whole call does nothing, including the base Fire.
            if (CanFire)
            {
                base.Fire(position, direction, scene, firedByEnemy);

                if(!firedByEnemy)
                {
                    // Only the player's own shots trigger vibration; enemy shots fired with this
                    // weapon do not.
                    Game.VibrationState.Vibrate(3, 0f, 1.0f);
                }

                // Normalize direction
                if (direction.Length() != 0)
                {
                    // Rescales direction to a fixed length. A player shot along (3,4) has length
                    // 5, so it becomes (3,4)*3/5 = (1.8,2.4), speed 3. An enemy shot in the same
                    // direction gets speed 2. A zero direction fails the check above, which avoids
                    // dividing by zero; no bullet is made, though the base Fire has already run.
                    direction *= ((firedByEnemy ? ENEMY_BULLET_SPEED : BULLET_SPEED) / direction.Length());

                    // Create a new bullet that travels in the direction provided.
                    var bullet = new Bullet(scene, position, direction);
                    // Centers the bullet on the given position after it is constructed.
                    bullet.MoveCenterTo(position);

                    if (firedByEnemy)
                    {
                        scene.EnemyBullets.Add(bullet);
                    }
                    else
                    {
                        scene.PlayerBullets.Add(bullet);
                    }
                }
            }
        }
    }
}
