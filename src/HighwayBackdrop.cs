using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Highway background during a scene.
    /// </summary>
    public class HighwayBackdrop : Backdrop
    {
        /// <summary>
        /// Probability of a new tree spawning.
        /// </summary>
        public const double TREE_P = 0.025;

        /// <summary>
        /// The height of the sky above the dirt.
        /// </summary>
        public const float SKY_HEIGHT = 30;

        /// <summary>
        /// The height of the dirt above the play area.
        /// </summary>
        public const float DIRT_HEIGHT = 3;

        /// <summary>
        /// The width of the lanes on the highway.
        /// </summary>
        public const int LANE_WIDTH = 19;

        /// <summary>
        /// The number of frames between middle line spawning in the lanes.
        /// </summary>
        public const int LINE_PERIOD = 60;

        /// <summary>
        /// The noise along the number of frames between middle lines spawning.
        /// </summary>
        public const int LINE_PERIOD_NOISE = 10;

        /// <summary>
        /// Number of frames until the next middle line spawns in each lane.
        /// </summary>
        int[] lineCounters;

        /// <summary>
        /// Constructs a new highway backdrop with the given scene.
        /// </summary>
        /// <param name="scene">Scene the backdrop belongs to.</param>
        public HighwayBackdrop(ActionScene scene)
            : base(scene) {
            Scene.PlayArea =
                new BoundingRectangle(Game.DisplayArea.Min.X,
                                      Game.DisplayArea.Min.Y + SKY_HEIGHT +
                                          DIRT_HEIGHT,
                                      Game.DisplayArea.Width,
                                      Game.DisplayArea.Height - SKY_HEIGHT -
                                          DIRT_HEIGHT);
            BackgroundObject sun = new Sun(
                Scene, new Vector2(Game.DisplayArea.Width - 20f, 5f));
            Scene.BackgroundObjects.Add(sun);
            // There is one lane divider fewer than the number of whole lanes. For example, a
            // height of 60 gives 60 / 19 = 3 lanes and 2 divider rows. A play area under 38 high
            // gives zero rows.
            lineCounters = new int[(int) Scene.PlayArea.Height / LANE_WIDTH - 1];
            for (int k = 0; k < lineCounters.Length; k++) {
                // Random initial offsets stagger the lines across the lanes.
                lineCounters[k] = Game.Random.Next(LINE_PERIOD +
                                                   LINE_PERIOD_NOISE);
            }
            // Trees are pre-placed across the screen at a 2.5% chance per column, matching TREE_P.
            // Skipping the tree's width prevents overlap.
            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++) {
                if (Game.Random.NextDouble() > 0.975) {
                    BackgroundObject tree = new Tree(Scene, Vector2.Zero);
                    tree.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y - DIRT_HEIGHT -
                                               tree.Bounds.Height));
                    Scene.BackgroundObjects.Add(tree);
                    x += tree.Bounds.Width - 1;
                }
            }
            // This replays the line timers one column per frame across the screen, so the road
            // starts fully striped as if it had already been scrolling.
            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++) {
                for (int k = 0; k < lineCounters.Length; k++) {
                    if (lineCounters[k] == 0) {
                        HighwayLine line = new HighwayLine(
                            Scene, Vector2.Zero);
                        float y = Scene.PlayArea.Min.Y + (k + 1) * LANE_WIDTH -
                            line.Bounds.Height * 0.5f;
                        line.MoveTo(new Vector2(x, y));
                        Scene.BackgroundObjects.Add(line);
                        lineCounters[k] = LINE_PERIOD + Game.Random.Next(LINE_PERIOD_NOISE);
                    }
                    else {
                        lineCounters[k]--;
                    }
                }
            }
        }

        /// <summary>
        /// Spawns roadside trees and lane lines.
        /// </summary>
        /// <param name="state">Control state.</param>
        public override void Update(ControlState state) {
            // The chance scales with scroll speed, so the tree spacing stays roughly the same at
            // any speed, and with no scroll no trees appear.
            if (Game.Random.NextDouble() > 1 - TREE_P * Scene.ScrollingVelocity.Length()) {
                BackgroundObject tree = new Tree(Scene, Vector2.Zero);
                // New objects enter on the edge the scroll comes from: the right edge when it
                // moves left or is still, and just off the left edge otherwise.
                tree.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0f ?
                                            Scene.PlayArea.Max.X :
                                            -tree.Bounds.Width,
                                        Scene.PlayArea.Min.Y - DIRT_HEIGHT -
                                            tree.Bounds.Height));
                // A tree is skipped if it would overlap any background object, including lines or
                // the sun.
                if (!Scene.BackgroundObjects.Any(
                       (ot) => ot.Bounds.Intersects(tree.Bounds))) {
                    Scene.BackgroundObjects.Add(tree);
                }
            }

            for (int k = 0; k < lineCounters.Length; k++) {
                if (lineCounters[k] == 0) {
                    HighwayLine line = new HighwayLine(
                        Scene, Vector2.Zero);
                    float y = Scene.PlayArea.Min.Y + (k + 1) * LANE_WIDTH -
                        line.Bounds.Height * 0.5f;
                    line.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0f ?
                                                Scene.PlayArea.Max.X :
                                                -line.Bounds.Width,
                                            y));
                    Scene.BackgroundObjects.Add(line);
                    lineCounters[k] = LINE_PERIOD + Game.Random.Next(LINE_PERIOD_NOISE);
                }
                else {
                    lineCounters[k]--;
                }
            }
            
            base.Update(state);
        }

        /// <summary>
        /// Draws the background objects.
        /// </summary>
        /// <param name="spriteBatch">SpriteBatch to use for drawing.</param>
        public override void Draw(SpriteBatch spriteBatch) {
            // The drawing order matters. The sky fills the whole display first, then the dirt
            // strip and the road paint over it, and the objects are drawn last.
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min,
                             null, Color.DodgerBlue, 0f, Vector2.Zero,
                             new Vector2(Game.DisplayArea.Width,
                                         Game.DisplayArea.Height),
                             SpriteEffects.None, 0f);
            spriteBatch.Draw(Game.SingleWhitePixel,
                             Game.DisplayArea.Min + new Vector2(0f, SKY_HEIGHT),
                             null, Color.SaddleBrown, 0f, Vector2.Zero,
                             new Vector2(Game.DisplayArea.Width,
                                         DIRT_HEIGHT),
                             SpriteEffects.None, 0f);
            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null,
                             Color.Gray, 0f, Vector2.Zero,
                             new Vector2(Scene.PlayArea.Width,
                                         Scene.PlayArea.Height),
                             SpriteEffects.None, 0f);
            base.Draw(spriteBatch);
        }
    }
}
