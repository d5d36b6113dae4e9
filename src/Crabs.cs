/*
 * Spawns a limited number of crabs at random moments, each on a randomly chosen side just outside
 * the safe play area. A spawn is dropped if the new crab would overlap an existing enemy. The
 * remaining count shrinks only when a crab is actually added.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

namespace WagonAdventure
{
    public class Crabs : ActionSceneComponent
    {
        /// <summary>
        /// Crabs still to be spawned; this is what EnemiesLeft reports.
        /// </summary>
        private int num;
        /// <summary>
        /// Per-update spawn probability.
        /// </summary>
        private double p;

        public Crabs(ActionScene scene, double p, int num) :
            base(scene)
        {
            this.p = p;
            this.num = num;
        }

        public int EnemiesLeft
        {
            get { return num; }
        }

        public override void Update(ControlState state)
        {
            // The test passes with probability p. For example, p = 0.05 passes when the roll
            // exceeds 0.95.
            if (num > 0 && Game.Random.NextDouble() > 1.0 - p)
            {
                if (Game.Random.Next(2) == 1)
                {
                    // A crab placed right of the play area is told to move left, toward the
                    // player.
                    Crab crab = new Crab(Scene, Vector2.Zero, true);
                    Scene.PlaceRightOfSafePlayArea(crab);
                    if (!(from oc in Scene.EnemyCharacters
                         where oc.Bounds.Intersects(crab.Bounds)
                         select oc).Any())
                    {
                        Scene.EnemyCharacters.Add(crab);
                        // Decremented only on a successful add, so an overlapping, rejected spawn
                        // is retried on later updates.
                        num--;
                    }
                }
                else
                {
                    // The mirror case: the crab is placed on the left and walks right.
                    Crab crab = new Crab(Scene, Vector2.Zero, false);
                    Scene.PlaceLeftOfSafePlayArea(crab);
                    if (!(from oc in Scene.EnemyCharacters
                          where oc.Bounds.Intersects(crab.Bounds)
                          select oc).Any())
                    {
                        Scene.EnemyCharacters.Add(crab);
                        num--;
                    }
                }

            }

            base.Update(state);
        }
    }
}
