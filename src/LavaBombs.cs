using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Spawns lava bombs from the top and left edges of the screen.
    /// </summary>
    public class LavaBombs : ActionSceneComponent
    {
        /// <summary>
        /// Spawning probability.
        /// </summary>
        double p;

        /// <summary>
        /// Distance between bullets that will cause them to not spawn.
        /// </summary>
        double distanceThreshold;
        
        /// <summary>
        /// Constructs a new spawner for lava bombs.
        /// </summary>
        /// <param name="scene">Scene the spawner belongs to.</param>
        /// <param name="p">Spawning probability.</param>
        /// <param name="distanceThreshold">Distance between bullets that will
        /// cause them to not spawn.</param>
        public LavaBombs(ActionScene scene, double p, double distanceThreshold)
            : base(scene) {
            this.p = p;
            this.distanceThreshold = distanceThreshold;
        }

        public override void Update(ControlState state) {
            // A bomb is built every frame only to read its velocity and size, and it is added to
            // the scene only if it spawns.
            LavaBomb bomb = new LavaBomb(Scene, Vector2.Zero);
            float vx = bomb.Velocity.X, vy = bomb.Velocity.Y;
            // Per-frame chance is p weighted by how fast bombs cross each edge. For example, with
            // vx = vy = 1 the result is t = p.
            double t = p * (vy * Game.DisplayArea.Width + vx * Game.DisplayArea.Height) /
                (Game.DisplayArea.Width + Game.DisplayArea.Height);
            if (Game.Random.NextDouble() < t) {
                // The edge is chosen in proportion to vy*Width against vx*Height, so a wider
                // screen or a faster fall favors the top edge.
                if (Game.Random.NextDouble() < vy * Game.DisplayArea.Width /
                    (vy * Game.DisplayArea.Width + vx * Game.DisplayArea.Height)) {
                    // X ranges from -bombWidth to Width, so a bomb can enter partly off the left
                    // side.
                    float x = (float) Game.Random.NextDouble() *
                        (Game.DisplayArea.Width + bomb.Bounds.Width) -
                        bomb.Bounds.Width;
                    bomb.MoveTo(new Vector2(x, Game.DisplayArea.Min.Y - bomb.Bounds.Height));
                }
                else {
                    float y = (float) Game.Random.NextDouble() *
                        (Game.DisplayArea.Height + bomb.Bounds.Height) -
                        bomb.Bounds.Height;
                    bomb.MoveTo(new Vector2(Game.DisplayArea.Min.X - bomb.Bounds.Width, y));
                }
                // A bomb spawning within distanceThreshold of any enemy bullet's center is
                // dropped, which keeps bombs from clumping.
                if (!Scene.EnemyBullets.Any(
                    (ob) => {
                        BoundingRectangle b = ob.Bounds;
                        return Vector2.Distance(b.Center, bomb.Bounds.Center) <
                            distanceThreshold;
                    })) {
                    Scene.EnemyBullets.Add(bomb);
                }
            }
            
            base.Update(state);
        }
    }
}
