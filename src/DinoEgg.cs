/*
 * A Powerup that uses the dino egg sprite and a separate pickup sound; all of its behaviour is
 * inherited.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class DinoEgg : Powerup {
		public const string SOUND = "Sounds/minipowerup";
		public const string SPRITE = "Graphics/dinoegg";
		
		public DinoEgg(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, scene.Game.LoadSound(SOUND)) {}
	}
}
