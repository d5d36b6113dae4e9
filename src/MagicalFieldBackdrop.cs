using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	///<summary>Background objects for the Wagon Adventure magical field.</summary>
	public class MagicalFieldBackdrop : Backdrop
	{
		///<summary>Chance per pixel that a tree will generate.</summary>
		public const double TREE_P = 0.025;

		///<summary>Chance per pixel that a flower will generate.</summary>
		public const double FLOWER_P = 0.1;

		///<summary>Height of the field's "sky".</summary>
		public const float SKY_HEIGHT = 23;

		/// <summary>Creates MagicalFieldBackdrop.</summary>
		/// <param name="scene">The scene that this object belongs to</param>
		/// <param name="skyHeight">The height of the "sky" (unplayable area) at the top.</param>
		public MagicalFieldBackdrop(ActionScene scene, float skyHeight) : base(scene)
		{
			// The play area is the display minus a strip of "sky" at the top, so objects spawned
			// above PlayArea.Min.Y sit in the sky.
			Scene.PlayArea = new BoundingRectangle(
				Game.DisplayArea.Min.X,
				Game.DisplayArea.Min.Y + skyHeight,
				Game.DisplayArea.Width,
				Game.DisplayArea.Height - skyHeight);

			//initialize the trees and the sun
			BackgroundObject sun = new Sun(Scene, new Vector2(Game.DisplayArea.Width - 20, 5));
			Scene.BackgroundObjects.Add(sun);

			//Place some trees
			for (float i = Game.DisplayArea.X; i < Game.DisplayArea.Max.X; i++)
			{
				// Each pixel column has a TREE_P chance of a tree; after placing one, the loop
				// skips the tree's width so trees in the initial row never overlap.
				if (Game.Random.NextDouble() > (1.0f - TREE_P))
				{
					BackgroundObject tree = new Tree(Scene, Vector2.Zero);
					// Trees stand in the sky strip, their bottoms resting on the top edge of the
					// play area.
					tree.MoveTo(new Vector2(i, Scene.PlayArea.Min.Y - tree.Bounds.Height));
					i += tree.Bounds.Width - 1;
					Scene.BackgroundObjects.Add(tree);
				}
			}

			//Place some flowers
			for (float i = Game.DisplayArea.X; i < Game.DisplayArea.Max.X; i++)
			{
				if (Game.Random.NextDouble() > (1.0f - FLOWER_P))
				{
					BackgroundObject flower = new Flower(Scene, Vector2.Zero);
					// The Y range keeps the whole flower inside the play area's height.
					float randomY = (float) Game.Random.NextDouble() * (Scene.PlayArea.Height - flower.Bounds.Height);
					randomY += Scene.PlayArea.Y;
					flower.MoveTo(new Vector2(i, randomY));
					
					// Flowers overlapping any existing background object, including trees or the
					// sun, are discarded.
					if (!Scene.BackgroundObjects.Any(os => os.Bounds.Intersects(flower.Bounds)))
					{
						Scene.BackgroundObjects.Add(flower);
					}
				}
			}
		}
		
		/// <summary>Creates MagicalFieldBackdrop.</summary>
		/// <param name="scene">The scene that this object belongs to</param>
		public MagicalFieldBackdrop(ActionScene scene) : this(scene, SKY_HEIGHT)
		{
		}

		public override void Update(ControlState state)
		{
			// Spawn chance scales with scroll speed, so a stopped scene adds no new trees; at
			// speed 1 the chance matches the per-pixel chance used at start-up.
			if (Game.Random.NextDouble() > 1.0 - TREE_P * Scene.ScrollingVelocity.Length())
			{
				BackgroundObject tree = new Tree(Scene, Vector2.Zero);
				// New objects enter from the right when scrolling left or stopped, and from just
				// off the left edge when scrolling right.
				tree.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0 ? Scene.PlayArea.Max.X : -tree.Bounds.Width, Scene.PlayArea.Min.Y - tree.Bounds.Height));
									
				if (!Scene.BackgroundObjects.Any(ot => ot.Bounds.Intersects(tree.Bounds)))
				{
					Scene.BackgroundObjects.Add(tree);
				}
			}
			
			if (Game.Random.NextDouble() > 1.0 - FLOWER_P * Scene.ScrollingVelocity.Length())
			{
				BackgroundObject flower = new Flower(Scene, Vector2.Zero);
				float randomY = (float) Game.Random.NextDouble() * (Scene.PlayArea.Height - flower.Bounds.Height);
			    randomY += Scene.PlayArea.Y;
				flower.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0 ? Scene.PlayArea.Max.X : -flower.Bounds.Width, randomY));
				
				if (!Scene.BackgroundObjects.Any(ot => ot.Bounds.Intersects(flower.Bounds)))
				{
					Scene.BackgroundObjects.Add(flower);
				}
			}
			
			base.Update(state);
		}
		
		/// <summary>
		/// The sky colour fills the whole display first, then the play area is painted over it,
		/// before base draws the objects on top.
		/// </summary>
		public override void Draw(SpriteBatch spriteBatch)
		{
			//Draw the background
			spriteBatch.Draw(
				Game.SingleWhitePixel,
				Game.DisplayArea.Min,
				null,
				Color.DodgerBlue,
				0,
				Vector2.Zero,
				new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
				SpriteEffects.None,
				0.0f);

			//Draw the path in the center of the background
			spriteBatch.Draw(
				Game.SingleWhitePixel,
				Scene.PlayArea.Min,
                null,
				Color.ForestGreen,
				0,
				Vector2.Zero,
				new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
				SpriteEffects.None,
				0.0f);
			
			base.Draw(spriteBatch);
		}
	}
}
