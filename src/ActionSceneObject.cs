/*
 * Base class for sprites that live inside an ActionScene. It holds the sprite, the flip flags, a
 * removal flag and a flag for scrolling with the scene. Update shifts the object by the scene's
 * ScrollingVelocity when scrolling is on, so subclasses that call base.Update pick up the scroll.
 * The effect helpers build explosions, particles or chunks centred on this object's bounds and add
 * them to the scene's BackgroundObjects. The Constrain methods push the bounds back inside the
 * play or display area with MoveBy. Draw scales the sprite to the bounds and applies the flips.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class ActionSceneObject : GameObject {
		private ActionScene scene;
		private bool scrollWithScene;
		private bool flipHorizontally;
		private bool flipVerticallly;
		private Texture2D sprite;
		/// <summary>
		/// Set only through the Remove property; nothing in this class reads it.
		/// </summary>
		private bool remove;

		public ActionSceneObject(ActionScene scene, Texture2D sprite, BoundingRectangle bounds)
			: base(scene.Game, bounds) {
			
			this.scene = scene;
			this.scrollWithScene = false;
			this.flipHorizontally = false;
			this.flipVerticallly = false;
			this.sprite = sprite;
			this.remove = false;
		}

		/// <summary>
		/// Sizes the bounds to the sprite's own pixel size, so Draw's scale comes out as 1 by 1.
		/// </summary>
		public ActionSceneObject(ActionScene scene, Texture2D sprite, Vector2 position)
			: this(scene, sprite, new BoundingRectangle(position.X, position.Y, (float) sprite.Width, (float) sprite.Height)) {}
		
		public ActionSceneObject(ActionScene scene, Texture2D sprite)
			: this(scene, sprite, Vector2.Zero) {}
		
		public ActionScene Scene {
			get { return scene; }
		}

		public bool ScrollWithScene {
			get { return scrollWithScene; }
			set { scrollWithScene = value; }
		}
		
		public bool FlipHorizontally {
			get { return flipHorizontally; }
			set { flipHorizontally = value; }
		}
		
		public bool FlipVertically {
			get { return flipVerticallly; }
			set { flipVerticallly = value; }
		}
		
		public Texture2D Sprite {
			get { return sprite; }
			set { sprite = value; }
		}
		
		public bool Remove {
			get { return remove; }
			set { remove = value; }
		}
		
		/// <summary>
		/// Each explosion is centred on this object's centre plus a Gaussian offset scaled by
		/// explosionPositionStdDev, so a deviation of 0 stacks every explosion on the exact centre.
		/// </summary>
		public void Explode(int numExplosions, float explosionPositionStdDev) {
			for (uint i = 0; i < numExplosions; i++) {
				Explosion e = new Explosion(Scene, Vector2.Zero);
				Vector2 pos = Bounds.Center;
				pos += Scene.Game.Random.GaussianRandomVector2() * explosionPositionStdDev;
				e.MoveCenterTo(pos);
				Scene.BackgroundObjects.Add(e);
			}
		}
		
		public void Spray(int amount, Color color) {
			// Every particle starts at this one point, half a unit up and left of the bounds
			// centre.
			Vector2 pos = Bounds.Center;
			pos.X -= 0.5f;
			pos.Y -= 0.5f;
			for (int i = 0; i < amount; i++) {
				Scene.BackgroundObjects.Add(new ParticleSpray(Scene, pos, color));
			}
		}
		
		public void SprayBlood(int amount) {
			Spray(amount, Color.Red);
		}
		
		public void SprayBurntBits(int amount) {
			Spray(amount, Color.Black);
		}
		
		public void SprayDust(int amount) {
			Spray(amount, Color.Gray);
		}
		
		public void ExplodeIntoChunks(int number) {
			ExplodeIntoChunks(number, false);

		}
		
		public void ExplodeIntoChunks(int number, bool burnt) {
			// Splits the sprite into a near-square grid: number 10 gives 3 high and round(10/3) =
			// 3 wide, so 9 chunks; the count is only approximate.
			int numHeightwise = (int) Math.Round(Math.Sqrt(number));
			// A number of 0 rounds to 0 rows, and the guard stops the division on the next line
			// from dividing by zero; the result is a single 1 by 1 chunk covering the sprite.
			if (numHeightwise <= 0) numHeightwise = 1;
			int numWidthwise = (int) Math.Round(((double) number) / numHeightwise);
			if (numWidthwise <= 0) numWidthwise = 1;
			for (int i = 0; i < numWidthwise; i++) {
				for (int j = 0; j < numHeightwise; j++) {
					// Source rectangles are in sprite pixels and use integer division, so edge
					// pixels that don't divide evenly are dropped: a 10 pixel width split into 3
					// columns gives x 0, 3 and 6, each 3 wide, and column 9 is never used.
					BoundingRectangle chunkBounds =
						new BoundingRectangle(
							(i * Sprite.Width / numWidthwise),
							(j * Sprite.Height / numHeightwise),
							(Sprite.Width / numWidthwise),
							(Sprite.Height / numHeightwise)
						);
					// Every chunk starts centred on this object's centre; the position is the
					// top-left corner, so half the chunk size is subtracted.
					Scene.BackgroundObjects.Add(
						new CorpseChunk(
							Scene,
							Sprite,
							new Vector2(
								(Bounds.Center.X - chunkBounds.Width / 2),
								(Bounds.Center.Y - chunkBounds.Height / 2)
							),
							chunkBounds,
							burnt
						)
					);
				}
			}
		}

		/// <summary>
		/// Scrolling is the only movement done here; subclasses add their own motion and then call
		/// this.
		/// </summary>
		public override void Update(ControlState state) {
			if (scrollWithScene) {
				MoveBy(scene.ScrollingVelocity);
			}
		}
		
		/// <summary>
		/// If the object is taller than the play area, both checks fire and the second one wins, so
		/// its bottom edge lines up with the play area's bottom.
		/// </summary>
		public void ConstrainYToPlayArea() {
			if (Bounds.Min.Y < Scene.PlayArea.Min.Y) {
				MoveBy(new Vector2(0, Scene.PlayArea.Min.Y - Bounds.Min.Y));
			}
			if (Bounds.Max.Y > Scene.PlayArea.Max.Y) {
				MoveBy(new Vector2(0, Scene.PlayArea.Max.Y - Bounds.Max.Y));
			}
		}
		
		public void ConstrainXToPlayArea() {
			if (Bounds.Min.X < Scene.PlayArea.Min.X) {
				MoveBy(new Vector2(Scene.PlayArea.Min.X - Bounds.Min.X, 0));
			}
			if (Bounds.Max.X > Scene.PlayArea.Max.X) {
				MoveBy(new Vector2(Scene.PlayArea.Max.X - Bounds.Max.X, 0));
			}
		}
		
		/// <summary>
		/// X and Y are clamped independently, so the order of the two calls doesn't matter.
		/// </summary>
		public void ConstrainToPlayArea() {
			ConstrainXToPlayArea();
			ConstrainYToPlayArea();
		}
		
		public void ConstrainYToDisplayArea() {
			if (Bounds.Min.Y < Game.DisplayArea.Min.Y) {
				MoveBy(new Vector2(0, Game.DisplayArea.Min.Y - Bounds.Min.Y));
			}
			if (Bounds.Max.Y > Game.DisplayArea.Max.Y) {
				MoveBy(new Vector2(0, Game.DisplayArea.Max.Y - Bounds.Max.Y));
			}
		}
		
		public void ConstrainXToDisplayArea() {
			if (Bounds.Min.X < Game.DisplayArea.Min.X) {
				MoveBy(new Vector2(Game.DisplayArea.X - Bounds.Min.X, 0));
			}
			if (Bounds.Max.X > Game.DisplayArea.Max.X) {
				MoveBy(new Vector2(Game.DisplayArea.Max.X - Bounds.Max.X, 0));
			}
		}
		
		public void ConstrainToDisplayArea() {
			ConstrainXToDisplayArea();
			ConstrainYToDisplayArea();
		}
		
		/// <summary>
		/// The flags are OR-ed together, so setting both flips gives the same picture as a
		/// half-turn rotation.
		/// </summary>
		public SpriteEffects GetSpriteEffects() {
			SpriteEffects effects = SpriteEffects.None;
			if (FlipVertically) {
				effects |= SpriteEffects.FlipVertically;
			}
			if (FlipHorizontally) {
				effects |= SpriteEffects.FlipHorizontally;
			}
			return effects;
		}
		
		/// <summary>
		/// The scale is the ratio of bounds size to sprite size, rounded to a whole number, so the
		/// sprite is drawn at whole-number multiples of its size; bounds 64 wide on a 32 pixel
		/// sprite draw at scale 2.
		/// </summary>
		public override void Draw(SpriteBatch spriteBatch) {
			spriteBatch.Draw(
				sprite,
				Bounds.Min,
				null,
				Color.White,
				0.0f,
				Vector2.Zero,
				new Vector2((float) Math.Round(Bounds.Width / sprite.Width), (float) Math.Round(Bounds.Height / sprite.Height)),
				GetSpriteEffects(),
				0.0f
			);
		}
	} /* class ActionSceneObject */
}
