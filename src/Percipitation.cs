/*
 * Front-layer background object that drifts by its own Velocity each Update, by default one unit
 * left and one down. Because ScrollWithScene is set, the base update also adds the scene's scroll.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class Percipitation : BackgroundObject {
		private Vector2 velocity;
		
		public Percipitation(
			ActionScene scene, Texture2D sprite, Vector2 position)
			: base (
				scene, sprite, position,
				BackgroundObjectLayer.FRONT) {
			
			ScrollWithScene = true;
			
			velocity = new Vector2(-1, 1);
		}
		
		public Vector2 Velocity {
			get { return velocity; }
			set { velocity = value; }
		}

		/// <summary>
		/// Own velocity first, then the base scroll: with a scroll of (-1, 0), the default velocity
		/// moves it (-2, 1) per tick.
		/// </summary>
		public override void Update(ControlState state) {
			MoveBy(velocity);

			base.Update(state);
		}
	}
}
