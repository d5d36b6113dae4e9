/*
 * Supplies enemy makers and a falling-boulder hazard for scrolling action scenes. Four spawner
 * subclasses pass the scene and a probability p to ScrollingEnemySpawner. Each overrides Spawn to
 * build one new enemy at Vector2.Zero, leaving its placement to the caller. On each Update,
 * Avalanche may create one FallingBoulder just off the top or right edge of the display. It adds
 * the boulder to the scene's EnemyBullets only when nothing already there is near it.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure {
    public class Coyotes : ScrollingEnemySpawner {
        #region Initialization

        /// <summary>
        /// Unlike the other spawners here, passes true as the base constructor's third argument.
        /// </summary>
        public Coyotes(ActionScene scene, double p) : base(scene, p, true) {}

        #endregion
        #region Spawning Object

        public override EnemyCharacter Spawn() {
            return new Coyote(this.Scene, Vector2.Zero);
        }

        #endregion
    }

    public class Llamas : ScrollingEnemySpawner {
        public Llamas(ActionScene scene, double p) : base(scene, p) {}

        public override EnemyCharacter Spawn() {
            return new Llama(this.Scene, Vector2.Zero);
        }
    }

    public class GlitchBuffaloHerd : ScrollingEnemySpawner {
        public GlitchBuffaloHerd(ActionScene scene, double p) : base(scene, p) {}

        public override EnemyCharacter Spawn() {
            return new GlitchBuffalo(this.Scene, Vector2.Zero);
        }
    }

    public class SpittingMountainHuntingCritters : ScrollingEnemySpawner {
        public SpittingMountainHuntingCritters(ActionScene scene, double p) : base(scene, p) {}

        public override EnemyCharacter Spawn() {
            // Next(4) returns 0 to 3. The value 2 has no case of its own and falls to default, so
            // each of the four kinds comes out with a one-in-four chance.
            switch (this.Game.Random.Next(4)) {
                case 0:
                    return new Elk(this.Scene, Vector2.Zero);
                case 1:
                    return new SpittingLlama(this.Scene, Vector2.Zero);
                case 3:
                    return new Marmot(this.Scene, Vector2.Zero);
                default:
                    return new Ram(this.Scene, Vector2.Zero);
            }
        }
    }

    public class Avalanche : ActionSceneComponent {
        #region Fields

        private double boulderP;
        private double boulderDistanceThreshold;

        #endregion
        #region Initialization

        public Avalanche(ActionScene scene, double boulderP, double boulderDistanceThreshold) : base(scene) {
            this.boulderP = boulderP;
            this.boulderDistanceThreshold = boulderDistanceThreshold;
        }

        #endregion
        #region Update and Draw

        public override void Update(ControlState state) {
            // Generate boulders off the edges of the display proportionally to the area and perimeter
            float sw = -this.Scene.ScrollingVelocity.X;
            // sw is the leftward scroll speed. The width share is a fixed term and the height
            // share is multiplied by sw. With sw of 0 only the width term remains, and faster
            // leftward scrolling raises this frame's boulder chance.
            double p = boulderP * ((this.Game.DisplayArea.Width / (this.Game.DisplayArea.Width + this.Game.DisplayArea.Height))
                + (sw * this.Game.DisplayArea.Height / (this.Game.DisplayArea.Width + this.Game.DisplayArea.Height)));
            if (this.Game.Random.NextDouble() < p) {
                // Randomly generate a boulder
                FallingBoulder boulder = new FallingBoulder(this.Scene, Vector2.Zero);

                // Determine to generate it on a horizontal or vertical edget
                if (this.Game.Random.NextDouble() < (this.Game.DisplayArea.Width / (this.Game.DisplayArea.Width + sw * this.Game.DisplayArea.Height))) {
                    // Generate a boulder on the top
                    float x = (float)this.Game.Random.NextDouble() * (this.Game.DisplayArea.Width + boulder.Bounds.Width)
                        - boulder.Bounds.Width;
                    // x runs from minus the boulder's width up to DisplayArea.Width, so the
                    // boulder may start partly off either side; y puts its bottom edge on the
                    // display's top.
                    boulder.MoveTo(new Vector2(x,
                            this.Game.DisplayArea.Min.Y - boulder.Bounds.Height));
                }
                else {
                    // Generate a boulder on the right
                    float y = (float)this.Game.Random.NextDouble() * (this.Game.DisplayArea.Height + boulder.Bounds.Height)
                        - boulder.Bounds.Height;
                    // The edge test above gives the top a share of Width / (Width + sw × Height),
                    // so the right edge is picked more often as leftward scrolling speeds up. Here
                    // y runs from minus the boulder's height up to the display height.
                    boulder.MoveTo(new Vector2(this.Game.DisplayArea.Max.X, y));
                }

                // Check for other nearby boulders
                if (!this.Scene.EnemyBullets.Any(ob => {
                    BoundingRectangle os = ob.Bounds;
                    // The new boulder is dropped when the center of any EnemyBullets entry lies
                    // closer than boulderDistanceThreshold to its own center. At most one boulder
                    // is added per frame.
                    return Vector2.Distance(os.Center, boulder.Bounds.Center) < boulderDistanceThreshold;
                })) {
                    // Add the boulder
                    this.Scene.EnemyBullets.Add(boulder);
                }
            }

            base.Update(state);
        }

        #endregion
    }
}
