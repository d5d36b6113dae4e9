/*
 * Limited-ammo weapon that fires slow rockets. Separate side, front and back sprites carry handle
 * and barrel offsets that position the gun and its muzzle. Shots fired by the player also vibrate
 * the controller.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class RocketLauncher : Weapon
    {
        public const string
            SIDE_SPRITE = "Graphics/rocketlauncher",
            FRONT_SPRITE = "Graphics/rocketlauncherfront",
            BACK_SPRITE = "Graphics/rocketlauncherback",
            SOUND = "Sounds/rocketlauncher";
        public const int
            AMMO = 5,
            FIRE_PERIOD = 40;
        public const float
            ROCKET_SPEED = .5f;
        public static readonly Vector2
            SIDE_HANDLE_POSITION = new Vector2(1, 2),
            SIDE_BARREL_POSITION = new Vector2(7, 1),
            FRONT_HANDLE_POSITION = new Vector2(1, 2),
            FRONT_BARREL_POSITION = new Vector2(1.5f, 1.5f),
            BACK_HANDLE_POSITION = new Vector2(1, 2),
            BACK_BARREL_POSITION = new Vector2(1.5f, 0.5f);

        public RocketLauncher(Game game) :
            base(game,
                game.Content.Load<Texture2D>("Graphics/rocketlauncherpowerup"),
                game.LoadSound(SOUND),
                AMMO,
                FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE),
                SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE),
                FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE),
                BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy)
        {
            // Base bookkeeping and vibration run whenever CanFire holds, even for a zero
            // direction, which then spawns no rocket.
            if (CanFire)
            {
                base.Fire(position, direction, scene, firedByEnemy);
                if (!firedByEnemy)
                    Game.VibrationState.Vibrate(10, 0, 1);

                if (direction.Length() != 0)
                {
                    // Rescales to ROCKET_SPEED whatever the input length: (3,4) has length 5 and
                    // becomes (0.3,0.4).
                    direction *= ROCKET_SPEED / direction.Length();
                    Rocket r = new Rocket(scene, position, direction);
                    // Centres the rocket on the muzzle point instead of placing its corner there.
                    r.MoveCenterTo(position);
                    // Enemy and player rockets go into separate lists.
                    if (firedByEnemy)
                        scene.EnemyBullets.Add(r);
                    else
                        scene.PlayerBullets.Add(r);
                }
            }
        }
    }
}
