/*
 * Middle-layer temporary corpse that scrolls with the scene. It is drawn upside down, flipped
 * horizontally unless faceLeft is true, and tinted black when fire is true.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class ZombieBuffaloCorpse : TemporaryObject {
		public const string SPRITE = "Graphics/zombiebuffalo";
		
		public ZombieBuffaloCorpse(
			ActionScene scene,
			Vector2 position, bool faceLeft, bool fire)
			: base(scene,
				scene.Game.Content.Load<Texture2D>(SPRITE),
				position,
				BackgroundObjectLayer.MIDDLE) {

			Tint = fire ? Color.Black : Color.White;

			ScrollWithScene = true;

			FlipVertically = true;
			FlipHorizontally = !faceLeft;
		}
	}
}
