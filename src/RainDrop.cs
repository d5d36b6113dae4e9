/*
 * Percipitation that uses the rain sprite, keeping the default diagonal drift and the front layer.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class RainDrop : Percipitation {
		public const string SPRITE = "Graphics/rain";
		
		public RainDrop(
			ActionScene scene, Vector2 position)
			: base (
				scene,
				scene.Game.Content.Load<Texture2D>(SPRITE), position) { }
	}
}
