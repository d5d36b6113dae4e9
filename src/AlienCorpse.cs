/*
 * Leaves an alien corpse on the middle background layer that scrolls with the scene, darkened when
 * burnt and mirrored unless it faced left.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	public class AlienCorpse : TemporaryObject
	{
		public const string SPRITE = "Graphics/aliencorpse";

		public AlienCorpse(ActionScene scene, Vector2 position, bool faceLeft, bool fire)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.MIDDLE)
		{
			// A black tint turns the same sprite into a burnt corpse, and white leaves it
			// unchanged.
			if (fire)
				Tint = Color.Black;
			else
				Tint = Color.White;
			ScrollWithScene = true;
			if (!faceLeft)
				FlipHorizontally = true;
		}
	}
}
