/*
 * An infinite-ammo pistol whose side, front and back views all use the same invisible pixel
 * texture. When CanFire allows, firing goes through the base Weapon and rumbles the controller for
 * the player. It then adds one InvisibleBullet, moving along the given direction, to the scene's
 * enemy or player bullet list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
	public class InvisiblePistol : Weapon
	{
		public const string SIDE_SPRITE = "Graphics/invisiblepixel";
		
		public const string FRONT_SPRITE = "Graphics/invisiblepixel";
		
		public const string BACK_SPRITE = "Graphics/invisiblepixel";

		public const string POWERUP_ICON = "Graphics/invisiblepowerup";
		
		public const string SOUND = "Sounds/pistol";
		
		public const int FIRE_PERIOD = 20;
		public const int BULLET_SPEED = 3;
		public const int ENEMY_BULLET_SPEED = 2;
		
		/// <summary>
		/// The static readonly offsets at the bottom of the class are set during type
		/// initialization, before this constructor runs, so their place in the file does not
		/// matter.
		/// </summary>
		public InvisiblePistol(Game game) : base(game, game.Content.Load<Texture2D>(POWERUP_ICON), game.LoadSound(SOUND), INFINITE_AMMO, FIRE_PERIOD)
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
			if (CanFire)
			{
				base.Fire(position, direction, scene, firedByEnemy);

				if (!firedByEnemy)
					Game.VibrationState.Vibrate(5, 0, 0.75f);
				
				// A zero direction fires no bullet, even though base.Fire and the vibration have
				// already run.
				if (direction.Length() != 0)
				{
					// A player shot along (3, 4) has length 5 and becomes (1.8, 2.4); enemy shots
					// move at 2 instead of 3.
					direction *= (float)(firedByEnemy ? ENEMY_BULLET_SPEED : BULLET_SPEED) / direction.Length();
					
					Projectile bullet = new InvisibleBullet(scene, position, direction);
					
					// Centers the bullet on the given point rather than placing its corner there.
					bullet.MoveCenterTo(position);
					
					if (firedByEnemy)
						scene.EnemyBullets.Add(bullet);
					else
						scene.PlayerBullets.Add(bullet);
				}
			}
		}
		
		public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0, 0);
		public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(0.5f, 0.5f);
		public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 0);
		public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(0.5f, 0.5f);
		public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 0);
		public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(0.5f, 0.5f);
	}
}
