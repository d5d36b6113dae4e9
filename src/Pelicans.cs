/*
 * Releases a flock of NUM_PELICANS pelicans from one randomly chosen side, at most one per update,
 * and reports how many are still to come.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure {
    public class Pelicans : ActionSceneComponent {
        public const int NUM_PELICANS = 100;
        public const float SPEED = 1.5f;

        int enemiesLeft;
        bool left;

        public Pelicans(ActionScene scene)
        : base(scene) {
            enemiesLeft = NUM_PELICANS;
            // This coin flip is fixed for the whole flock. True spawns pelicans at the left with
            // positive speed; false spawns them at the right with negative speed.
            left = Game.Random.Next(2) == 1;
        }

        #region Public properties and methods
        public int EnemiesLeft {
            get {
                return enemiesLeft;
            }
        }

        public override void Update (ControlState state) {
            if (enemiesLeft > 0) {
                Pelican pelican = new Pelican(Scene, Vector2.Zero,
                    left ? SPEED : -SPEED);
                if (left) Scene.PlaceLeftOfDisplayArea(pelican);
                else Scene.PlaceRightOfDisplayArea(pelican);
                // A pelican that overlaps any enemy is discarded and not counted. Spawning then
                // retries on the next update, which keeps the flock spaced out.
                if (!Scene.EnemyCharacters.Any((EnemyCharacter o) => o.Bounds.Intersects(pelican.Bounds))) {
                    --enemiesLeft;
                    Scene.EnemyCharacters.Add(pelican);
                }
            }
        }
        #endregion
    }
}
