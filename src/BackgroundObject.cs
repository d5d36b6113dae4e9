/*
 * An ActionSceneObject that carries a layer tag and a tint colour. Draw matches the base drawing
 * except that it passes Tint instead of plain white.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace WagonAdventure {
	public class BackgroundObject : ActionSceneObject {
		private BackgroundObjectLayer layer;
		
		/// <summary>
		/// XNA multiplies the sprite's colours by this value: White leaves the sprite unchanged,
		/// and Black draws a dark silhouette.
		/// </summary>
		private Color tint;
		
		public BackgroundObject(
			ActionScene scene, Texture2D sprite,
			BoundingRectangle bounds,
			BackgroundObjectLayer layer)
			: base(scene, sprite, bounds) {
			
			this.layer = layer;
			
			tint = Color.White;
		}

		public BackgroundObject(
			ActionScene scene, Texture2D sprite, Vector2 position, BackgroundObjectLayer layer)
			: base(scene, sprite, position) {
			
			this.layer = layer;
			
			tint = Color.White;
		}

		public BackgroundObjectLayer Layer {
			get { return layer; }
			set { layer = value; }
		}
		
		public Color Tint {
			get { return tint; }
			set { tint = value; }
		}

		public override void Draw(SpriteBatch spriteBatch) {
			spriteBatch.Draw(
				Sprite,
				Bounds.Min,
				null,
				Tint,
				0.0f,
				Vector2.Zero,
				new Vector2(
						(float) Math.Round(Bounds.Width / Sprite.Width),
						(float) Math.Round(Bounds.Height / Sprite.Height)),
				GetSpriteEffects(),
				0.0f
			);
		}
	}
}
