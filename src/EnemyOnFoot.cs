/*
 * Base for enemies that walk on foot and may carry a weapon. Each update turns the enemy to face
 * the player and sets its horizontal flip from that facing before the shared character update
 * runs. Drawing then puts the weapon sprite, if there is one, over the body, anchored at a
 * whole-pixel point on the side the enemy faces and tinted red while hurt.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System;

namespace WagonAdventure
{
	public abstract class EnemyOnFoot : EnemyCharacter
	{	
		private Vector2 facingDirection;
		private Weapon weapon;
		
		public EnemyOnFoot(ActionScene scene, Texture2D sprite, Vector2 position) : base(scene, sprite, position)
		{
			facingDirection = Vector2.Zero;
			
			// Keeps the position chosen by the base constructor but resizes the hit box to 3 by 7.
			Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, 3, 7);
			Health = 1;
		}
		
		public Vector2 FacingDirection
		{
			get
			{
				return facingDirection;
			}
			set
			{
				facingDirection = value;
			}
		}
		
		public Weapon Weapon
		{
			get
			{
				return weapon;
			}
			set
			{
				weapon = value;
			}
		}

		public override void Update(ControlState state)
		{
			facingDirection = (Scene.PlayerCharacter.Bounds.Center - Bounds.Center);
			// Normalize on a zero vector would divide by zero, so when the enemy's center sits
			// exactly on the player's, the facing stays at zero.
			if (facingDirection.Length() != 0)
				facingDirection.Normalize();
			
			FlipHorizontally = EmigrantOnFootRenderer.FlipHorizontally(facingDirection);
			
			base.Update(state);
		}
		
		public Vector2 GetGunPosition()
		{
			Vector2 position = this.Bounds.Min;
			position.X = (float)Math.Round(position.X);
			position.Y = (float)Math.Round(position.Y);
			// Rounding snaps the anchor to whole pixels. The x offset is 0 when flipped and 3 (the
			// box width set in the constructor) otherwise, so the anchor lands on the left or
			// right edge. Example: Min (10.4, 5.6) unflipped gives (13, 8).
			if (FlipHorizontally)
				return position + new Vector2(0, 2);
			else
				return position + new Vector2(3, 2);
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			base.Draw(spriteBatch);
			
			if (weapon != null)
			{
				WeaponView view = weapon.GetWeaponView(facingDirection);
				Color c = Hurt ? Color.Red : Color.White;
				
				Vector2 gunPosition = view.AdjustGunPosition(FlipHorizontally, GetGunPosition());
				
				if (FlipHorizontally)
					spriteBatch.Draw(view.Sprite, gunPosition, null,
						c, 0, Vector2.Zero, new Vector2(1, 1), SpriteEffects.FlipHorizontally, 0);
				else
					spriteBatch.Draw(view.Sprite, gunPosition, c);
			}
		}
	}
}
