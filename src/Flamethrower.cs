/*
 * Implements a flamethrower weapon with side, front and back views. Each shot spawns a spread of
 * short-lived flames around the aim direction. The flames go to the enemy or player bullet list
 * depending on who fired. Flames from enemies travel slower, and only player shots trigger
 * controller vibration.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Flamethrower : Weapon
    {
        public const string SIDE_SPRITE = "Graphics/flamethrower";
        /// <summary>
        /// Handle and barrel offsets pair with the sprites in each WeaponView.
        /// </summary>
        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0.0f, 1.0f);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(4.0f, 0.5f);

        public const string FRONT_SPRITE = "Graphics/flamethrowerfront";
        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0.0f, 1.0f);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(0.5f, 0.5f);

        public const string BACK_SPRITE = "Graphics/flamethrowerback";
        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0.0f, 1.0f);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(0.5f, 0.5f);

        public const string SOUND = "Sounds/firebreath";

        public const int AMMO = 50;
        public const int FIRE_PERIOD = 5;
        /// <summary>
        /// Speeds in units per update for player and enemy flames respectively.
        /// </summary>
        public const int FLAME_SPEED = 3;
        public const int ENEMY_FLAME_SPEED = 2;
        public const int NUM_FLAMES = 5;
        /// <summary>
        /// Lifetime passed to each Flame.
        /// </summary>
        public const int FLAME_TIME = 15;
        /// <summary>
        /// Scale of the Gaussian scatter added to the aim direction for each flame.
        /// </summary>
        public const float FLAME_NOISE = 0.25f;

        public Flamethrower(Game game) :
            base(game, game.Content.Load<Texture2D>("Graphics/flamethrowerpowerup"), game.LoadSound(SOUND), AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE),
                SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE),
                FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE),
                BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy = false)
        {
            // Everything, including base.Fire, is skipped while the weapon cannot fire.
            if (CanFire)
            {
                base.Fire(position, direction, scene, firedByEnemy);

                if (!firedByEnemy)
                {
                    // Vibrates for one fire period, with the first motor at 0 and the second at 1.
                    Game.VibrationState.Vibrate(FIRE_PERIOD, 0.0f, 1.0f);
                }

                // A zero direction cannot be normalised, so no flames are spawned, although
                // base.Fire has already run.
                if (direction.Length() != 0)
                {
                    direction.Normalize();
                    for (int i = 0; i < NUM_FLAMES; i++)
                    {
                        Vector2 d;
                        // Redraws the noise if the sum cancels to zero, since d is normalised
                        // next.
                        do
                        {
                            d = direction + FLAME_NOISE * Game.Random.GaussianRandomVector2();
                        } while (d.Length() == 0);
                        d.Normalize();
                        // Each flame ends up with the same speed in a slightly different
                        // direction, which produces a cone.
                        d *= firedByEnemy ? ENEMY_FLAME_SPEED : FLAME_SPEED;
                        Flame flame = new Flame(scene, Vector2.Zero, d, FLAME_TIME);
                        // The flame is built at the origin and then centred on the muzzle
                        // position.
                        flame.MoveCenterTo(position);
                        if (firedByEnemy)
                        {
                            scene.EnemyBullets.Add(flame);
                        }
                        else
                        {
                            scene.PlayerBullets.Add(flame);
                        }
                    }
                }
            }
        }
    }
}
