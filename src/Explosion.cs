/*
 * Shows a short-lived explosion sprite on the front layer that moves with the scene's scroll. It
 * lasts a random number of updates and then flags itself for removal. Each draw tints it white or
 * red at random, so it flickers.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class Explosion : BackgroundObject {
		public const string SPRITE = "Graphics/explosion";
		public const int MAX_FRAMES = 15;
		private int countDown;

        public Explosion(ActionScene scene, Vector2 position)
            : base(
            scene,
            scene.Game.Content.Load<Texture2D>(SPRITE),
            position,
			BackgroundObjectLayer.FRONT) {
			ScrollWithScene = true;
			// Next(15) returns 0..14, so the lifetime is 1..15 updates; a value of 1 removes the
			// explosion on its first update.
			countDown = 1 + Scene.Game.Random.Next(MAX_FRAMES);
		}

		public override void Update(ControlState state) {
			base.Update(state);
			countDown = Math.Max(countDown - 1, 0);
			if (countDown == 0) {
				Remove = true;
			}
		}

		public override void Draw(SpriteBatch spriteBatch) {
			Color color = Color.White;
			// Each draw has a 50% chance of a red tint, chosen independently every frame.
			if (Scene.Game.Random.NextDouble() < .5) {
				color = Color.Red;
			}
			spriteBatch.Draw(Sprite, Bounds.Min, null, color);
		}
	}
}
