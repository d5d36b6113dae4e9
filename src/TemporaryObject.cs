/*
 * Background object that flags itself for removal after TIME seconds. countDown falls once per
 * Update and sets Remove when it reaches 0; base.Update still applies scene scrolling.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class TemporaryObject : BackgroundObject {
		public const int TIME = 15;
		
		private int countDown;

		public TemporaryObject(ActionScene scene,
			Texture2D sprite, Vector2 position,
			BackgroundObjectLayer layer)
			: base(scene, sprite, position, layer) {
			countDown = TIME * Game.TICKS_PER_SECOND;
		}

		public override void Update(ControlState state) {
			countDown = Math.Max(countDown - 1, 0);
			// The count stays at 0, so Remove is set again on every later tick.
			if (countDown == 0) {
				Remove = true;
			}
			base.Update(state);
		}
	}
}
