/*
 * A corpse left on the middle background layer that scrolls with the scene. It is tinted black
 * when fire is true, and flipped when faceLeft is false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	public class ZombieCorpse : TemporaryObject
	{
		public const string SPRITE = "Graphics/zombiecorpse";
		
		public ZombieCorpse(ActionScene scene, Vector2 position, bool faceLeft, bool fire) : base(scene,
			scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE)
		{
			Tint = fire ? Color.Black : Color.White;
			
			ScrollWithScene = true;
			
			if (!faceLeft)
				FlipHorizontally = true;
		}
	}
}
