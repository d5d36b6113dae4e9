/*
 * A Button whose bounds match the sprite's size at the given position. Draw lets the base button
 * draw first and then draws the sprite unscaled at its top-left corner, on top of it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class GraphicButton : Button {
		private Texture2D sprite;
		
		public GraphicButton(Game game, Vector2 position, Texture2D sprite)
			: base(game, new BoundingRectangle(position.X, position.Y, sprite.Width, sprite.Height)) {
			
			this.sprite = sprite;
		}
		
		public override void Draw(SpriteBatch spriteBatch) {
			base.Draw(spriteBatch);
			spriteBatch.Draw(sprite, Bounds.Min, Color.White);
		}
	}
}
