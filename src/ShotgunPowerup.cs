using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	///<summary>Shotgun powerup.</summary>
    public class ShotgunPowerup : WeaponPowerup
    {
		///<summary>Shotgun powerup sprite.</summary>
		public const string SPRITE = "Graphics/shotgunpowerup";

		/// <summary>Creates ShotgunPowerup.</summary>
		/// <param name="scene">The scene that this object belongs to.</param>
		/// <param name="position">The initial position of the centre of the shotgun powerup.</param>
		public ShotgunPowerup(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new Shotgun(scene.Game))
		{}
    }
}
