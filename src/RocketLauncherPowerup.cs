/*
 * Defines a powerup with its own sprite that gives its base a new RocketLauncher created from the
 * scene's game.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class RocketLauncherPowerup : WeaponPowerup {
		public const string SPRITE = "Graphics/rocketlauncherpowerup";

        public RocketLauncherPowerup(ActionScene scene, Vector2 position)
            : base(
			scene,
			scene.Game.Content.Load<Texture2D>(SPRITE),
			position,
			new RocketLauncher(scene.Game)) {
		}
	}
}
