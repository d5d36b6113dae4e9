/*
 * Loads the ruin-entrance texture through the scene's content manager and places it as a
 * background object on the back layer at the given position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	/// <summary>Entrance to the ruins.</summary>
	internal class RuinEntrance : BackgroundObject
	{
		///<summary>Ruin entrance sprite.</summary>
		public const string SPRITE = "Graphics/ruinentrance";
		
		///<summary>Creates RuinEntrance.</summary>
		public RuinEntrance(ActionScene scene, Vector2 position)
		: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.BACK)
		{
			// Set after the base constructor has run, so this value replaces any default the base
			// class assigned.
			ScrollWithScene = true;
		}
	}
}
