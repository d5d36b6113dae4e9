using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /*
     * Randomly sends eagles in from outside the display area
     */
    public class Eagles : ActionSceneComponent
    {
        /*
         * chance of an eagle per tick
         */
        private double p;

        public Eagles(ActionScene scene, double p)
            : base(scene)
        {
            this.p = p;
        }

        public override void Update(ControlState state)
        {
            // maybe add an eagle
            if (Game.Random.NextDouble() > 1 - p)
            {
                Eagle eagle = new Eagle(Scene, Vector2.Zero);
                Scene.PlaceOutsideDisplayArea(eagle);

                // only add it if it does not overlap another enemy
                if (!Scene.EnemyCharacters.Any(e => e.Bounds.Intersects(eagle.Bounds)))
                {
                    Scene.EnemyCharacters.Add(eagle);
                }
            }

            base.Update(state);
        }
    }
}
