/*
 * Defines a rifle weapon with 16 rounds and a fire period of 20, using three directional views
 * built from handle and barrel offsets. Fire is gated by CanFire, calls base.Fire, vibrates for
 * player shots and spawns at most one bullet. Enemy bullets fly straight at speed 2. Player
 * bullets travel at speed 3 and snap toward the best-aligned enemy when one lies within 45 degrees
 * of the aim.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class Rifle : Weapon {
		public const string SIDE_SPRITE = "Graphics/rifle";
		public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0, 2);
		public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(3, 1.5f);

		public const string FRONT_SPRITE = "Graphics/riflefront";
		public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 2);
		public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(.5f, 1.5f);

		public const string BACK_SPRITE = "Graphics/rifleback";
		public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 2);
		public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(.5f, 1.5f);

		public const string SOUND = "Sounds/ak";

		public const int FIRE_PERIOD = 20, BULLET_SPEED = 3, ENEMY_BULLET_SPEED = 2, AMMO = 16;

        public Rifle(Game game)
            : base(
			game,
			game.Content.Load<Texture2D>("Graphics/riflepowerup"),
			game.LoadSound(SOUND),
			AMMO,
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
			// A zero direction creates no bullet, even though base.Fire has already run.
			if (direction.Length() != 0) {
				direction.Normalize();
				if (firedByEnemy) {
					direction *= ENEMY_BULLET_SPEED;
					Bullet bullet = new Bullet(scene, position, direction);
					bullet.MoveCenterTo(position);
					scene.EnemyBullets.Add(bullet);
                }
                else {
                    //auto-aim
                    Vector2 idealDir = Vector2.Zero;
                    float alignment = 0; //abs(cos) of the angle between dir and idealDir; maximum is 1, at 0 deg
                    // The best enemy is the one whose unit offset has the largest dot product with
                    // the aim. Because alignment starts at 0, enemies at or behind 90 degrees are
                    // never picked.
                    foreach (EnemyCharacter ec in scene.EnemyCharacters) {
                        Vector2 adj = ec.Bounds.Center - position;
                        // An enemy centered exactly on the muzzle is skipped because its offset
                        // cannot be normalized.
                        if (adj.Length() != 0) {
                            adj.Normalize();
                            float al = Vector2.Dot(adj, direction);
                            if (al > alignment) {
                                alignment = al;
                                idealDir = adj;
                            }
                        }
                    }
                    // 1/sqrt(2) is about 0.707, the cosine of 45 degrees. Aiming at (1,0), an
                    // enemy at offset (4,3) gives a dot of 0.8 and the shot snaps to it; an enemy
                    // at (3,4) gives 0.6 and the aim is kept.
                    if (alignment >= 1/Math.Sqrt(2)) {
                        direction = idealDir;
                    }
					// Both direction choices are unit length, so the bullet always moves at
					// exactly BULLET_SPEED.
					direction *= BULLET_SPEED;
					Bullet bullet = new Bullet(scene, position, direction);
					bullet.MoveCenterTo(position);
					scene.PlayerBullets.Add(bullet);
				}
			}
		}
	}
}
