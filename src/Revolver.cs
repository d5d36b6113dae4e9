/*
 * A six-round revolver. Fire acts only while the base weapon reports that it can fire. It takes a
 * round from the barrel and sets the delay before the next shot: short normally, and a long reload
 * after the sixth round. It then runs the base firing step, rumbles the controller for player
 * shots and spawns a Bullet into the player or enemy bullet list. Ammo is 30 rounds in finite
 * mode, otherwise the base INFINITE_AMMO value.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Revolver : Weapon
    {
        public const String SIDE_SPRITE = "Graphics/revolver";
        public const String FRONT_SPRITE = "Graphics/revolverfront";
        public const String BACK_SPRITE = "Graphics/revolverback";
        public const String SOUND = "Sounds/pistol";

        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(1, 0.5f);
        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(0.5f, 0.5f);
        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(0.5f, 0.5f);
        public const int FIRE_PERIOD = 10;
        public const int RELOAD_PERIOD = 60;
        public const int BULLETS_IN_BARREL = 6;
        public const int BULLET_SPEED = 3;
        public const int ENEMY_BULLET_SPEED = 2;
        public const int FINITE_AMMO = 30;

        private int bulletsInBarrell;

        public Revolver(Game game, bool finiteAmmo) :
            base(game, game.Content.Load<Texture2D>("Graphics/revolverpowerup"), game.LoadSound(SOUND), finiteAmmo ? FINITE_AMMO : INFINITE_AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE),
                SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE),
                FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE),
                BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
            bulletsInBarrell = BULLETS_IN_BARREL;
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy)
        {
            if (CanFire)
            {
                // Rounds one to five leave 5 down to 1 in the barrel and set a period of 10. The
                // sixth round leaves 0, refills the barrel to 6 and sets a period of 60. The
                // period is chosen before base.Fire runs, so base.Fire sees the value for this
                // shot.
                bulletsInBarrell = Math.Max(bulletsInBarrell - 1, 0);
                if (bulletsInBarrell == 0)
                {
                    bulletsInBarrell = BULLETS_IN_BARREL;
                    FirePeriod = RELOAD_PERIOD;
                }
                else
                {
                    FirePeriod = Revolver.FIRE_PERIOD;
                }                
                base.Fire(position, direction, scene, firedByEnemy);
                if (!firedByEnemy)
                {
                    Game.VibrationState.Vibrate(5, 0.0f, 0.75f);
                }
                // With a zero direction the shot still spends a round and runs base.Fire, but no
                // bullet is created.
                if (direction.Length() != 0)
                {
                    // Scales the direction to speed 3 for the player or 2 for enemies. For
                    // example, a player shot toward (3, 4) gets velocity (1.8, 2.4).
                    direction *= (firedByEnemy ? ENEMY_BULLET_SPEED : BULLET_SPEED) / direction.Length();
                    Bullet bullet = new Bullet(scene, position, direction);
                    // Centres the bullet on the muzzle point rather than placing its corner there.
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
