using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /*
     * Randomly starts brush fires to the right of the play area
     */
    public class PlainsFire : ActionSceneComponent
    {
        /*
         * chance of a fire per tick, scaled by the scrolling speed
         */
        private double p;

        /*
         * minimum distance between a new fire and any enemy
         */
        private double distanceThreshold;

        public PlainsFire(ActionScene scene, double p, double distanceThreshold)
            : base(scene)
        {
            this.p = p;
            this.distanceThreshold = distanceThreshold;
        }

        public override void Update(ControlState state)
        {
            // maybe start a fire, more often the faster the scene scrolls
            if (Game.Random.NextDouble() > 1 - p * Scene.ScrollingVelocity.Length())
            {
                BrushFire fire = new BrushFire(Scene, Vector2.Zero);
                Scene.PlaceRightOfPlayArea(fire);

                // only add it if it is not too close to another enemy
                if (!Scene.EnemyCharacters.Any(e => e.Bounds.Distance(fire.Bounds) < distanceThreshold))
                {
                    Scene.EnemyCharacters.Add(fire);
                }
            }

            base.Update(state);
        }
    }
}
