/*
 * A scene component that releases a fixed number of squirrels, each update with probability p. The
 * scene places the first one below or beside the play area, and its centre is remembered. Later
 * squirrels reuse that centre and are added only if they overlap no existing enemy; otherwise the
 * count is restored so the spawn is retried on a later update. The component flags itself for
 * removal when the count reaches zero.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// A periodic generator of enemy characters.
    /// </summary>
    public class RabidSquirrelSwarm : ActionSceneComponent
    {
        /// <summary>
        /// p is the chance of a spawn attempt per update; position holds the first squirrel's
        /// centre once positionSet is true.
        /// </summary>
        double p;
        int enemiesLeft;
        Vector2 position;
        bool positionSet;

        public RabidSquirrelSwarm(ActionScene scene, double p, int numEnemies)
            : base(scene)
        {
            this.p = p;
            this.enemiesLeft = numEnemies;
            this.position = Vector2.Zero;
            this.positionSet = false;
        }

        public int EnemiesLeft { get { return enemiesLeft; } }

        public override void Update(ControlState state)
        {
            if (enemiesLeft > 0 && Game.Random.NextDouble() < p)
            {
                enemiesLeft--;
                if (!positionSet)
                {
                    RabidSquirrel rabidSquirrel = new RabidSquirrel(Scene, Vector2.Zero);
                    Scene.PlaceBelowOrSideOfPlayArea(rabidSquirrel);
                    position = rabidSquirrel.Bounds.Center;
                    Scene.EnemyCharacters.Add(rabidSquirrel);
                    positionSet = true;
                }
                else
                {
                    // Only create one at a time so they don't stack up on each other
                    RabidSquirrel rabidSquirrel = new RabidSquirrel(Scene, Vector2.Zero);
                    rabidSquirrel.MoveCenterTo(position);
                    if (Scene.EnemyCharacters.Any((os) => (os.Bounds.Intersects(rabidSquirrel.Bounds))))
                    {
                        // Undoing the decrement means a blocked spawn costs nothing, so the total
                        // released still equals numEnemies.
                        enemiesLeft++;
                    }
                    else
                        Scene.EnemyCharacters.Add(rabidSquirrel);
                }
            }

            // A swarm built with numEnemies of 0 removes itself on its first update.
            if (enemiesLeft == 0)
                Remove = true;
        }
    }
}
