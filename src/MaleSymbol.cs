/*
 * GraphicButton preset with the male symbol sprite, loaded from content.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class MaleSymbol : GraphicButton {
		public const string SPRITE = "Graphics/male";
		
		public MaleSymbol(Game game, Vector2 position)
			: base(game, position, game.Content.Load<Texture2D>(SPRITE)) {
		}
	}
}
