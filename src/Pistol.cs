/*
 * Defines a pistol weapon with unlimited ammo, a fire period of 20 and one sound. Side, front and
 * back views each have their own sprite, handle point and barrel point. Fire relies on the base
 * Weapon for CanFire and its own firing step. It then rumbles the controller for player shots and
 * spawns a Bullet at a fixed speed, adding it to the scene's player or enemy bullet list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WagonAdventure;

namespace WagonAdventure
{
    public class Pistol : Weapon
    {
        public const string SIDE_SPRITE = "Graphics/pistol";
        /// <summary>
        /// These handle and barrel points go to the side WeaponView along with the side sprite.
        /// </summary>
        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(1, .5f);

        public const string FRONT_SPRITE = "Graphics/pistolfront";
        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(.5f, .5f);

        public const string BACK_SPRITE = "Graphics/pistolback";
        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(.5f, .5f);

        public const string POWERUP_ICON = "Graphics/pistolpowerup";
        public const string SOUND = "Sounds/pistol";

        /// <summary>
        /// FIRE_PERIOD is passed to the base constructor with INFINITE_AMMO, and CanFire there
        /// governs shot spacing.
        /// </summary>
        public const int FIRE_PERIOD = 20;
        public const int BULLET_SPEED = 3;
        public const int ENEMY_BULLET_SPEED = 2;

        public Pistol(Game game)
            : base(game, game.Content.Load<Texture2D>(POWERUP_ICON), game.LoadSound(SOUND), INFINITE_AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE), SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE), FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE), BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy)
        {
            // If CanFire is false, nothing happens at all: no base firing step, rumble or bullet.
            if (CanFire)
            {
                base.Fire(position, direction, scene, firedByEnemy);

                if (!firedByEnemy)
                {
                    // Only player shots rumble the controller.
                    Game.VibrationState.Vibrate(5, 0f, .75f);
                }

                // A zero direction still runs the base firing step above but spawns no bullet,
                // which also avoids dividing by zero below.
                if (direction.Length() != 0f)
                {
                    // Rescales the direction to the bullet's speed. A player shot toward (3, 4),
                    // length 5, is multiplied by 3/5 to give (1.8, 2.4), length 3.
                    direction *= (firedByEnemy ? ENEMY_BULLET_SPEED : BULLET_SPEED) / direction.Length();
                    Bullet bullet = new Bullet(scene, position, direction);
                    // Centers the bullet on the firing position instead of placing its corner
                    // there.
                    bullet.MoveCenterTo(position);
                    // The list a bullet goes into decides which side it can hit.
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
