/*
 * Defines an uzi weapon with 75 rounds, or infinite ammo when finiteAmmo is false, and a fire
 * period of 15. Each shot adds Gaussian noise to the aim, renormalizes it, scales it to speed 3
 * for the player or 2 for enemies, and adds the bullet to the matching list. Player shots also
 * trigger vibration.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class Uzi : Weapon {
        public const string SIDE_SPRITE = "Graphics/uzi";
        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(3, .5f);

        public const string FRONT_SPRITE = "Graphics/uzifront";
        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(.5f, .5f);

        public const string BACK_SPRITE = "Graphics/uziback";
        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(.5f, .5f);

        public const float BULLET_NOISE = .1f;

        public const string SOUND = "Sounds/ak";

        public const int FINITE_AMMO = 75, FIRE_PERIOD = 15, BULLET_SPEED = 3, ENEMY_BULLET_SPEED = 2;

        public Uzi(Game game, bool finiteAmmo)
        : base(
            game,
            game.Content.Load<Texture2D>("Graphics/uzipowerup"),
            game.LoadSound(SOUND),
            finiteAmmo ? FINITE_AMMO : INFINITE_AMMO,
            FIRE_PERIOD) {
            SideView = new WeaponView(
                game.Content.Load<Texture2D>(SIDE_SPRITE),
                SIDE_HANDLE_POSITION,
                SIDE_BARREL_POSITION);
            FrontView = new WeaponView(
                game.Content.Load<Texture2D>(FRONT_SPRITE),
                FRONT_HANDLE_POSITION,
                FRONT_BARREL_POSITION);
            BackView = new WeaponView(
                game.Content.Load<Texture2D>(BACK_SPRITE),
                BACK_HANDLE_POSITION,
                BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy) {
            if (!CanFire) {
                return;
            }
            base.Fire(position, direction, scene, firedByEnemy);
            if (!firedByEnemy) {
                Game.VibrationState.Vibrate(5, 0, .75f);
            }
            if (direction.Length() != 0) {
                direction.Normalize();
                Vector2 adj;
                // The noise is a Gaussian vector scaled by 0.1 and added to the unit aim. The loop
                // retries if the sum is exactly zero, so Normalize never sees a zero vector.
                do {
                    adj = direction + BULLET_NOISE * Game.Random.GaussianRandomVector2();
                }
                while (adj.Length() == 0);
                // Renormalizing makes the noise change only the angle, not the speed. For example,
                // (1,0) plus (0,0.1) becomes about (0.995,0.0995), roughly 5.7 degrees off the
                // aim.
                adj.Normalize();
                adj *= (firedByEnemy) ? ENEMY_BULLET_SPEED : BULLET_SPEED;
                Bullet bullet = new Bullet(scene, position, adj);
                bullet.MoveCenterTo(position);
                if (firedByEnemy) {
                    scene.EnemyBullets.Add(bullet);
                } else {
                    scene.PlayerBullets.Add(bullet);
                }
            }
        }
    }
}
