using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    /// <summary>
    /// An ActionSceneComponent that spawns enemies in the swarming style.
    /// </summary>
    public abstract class SwarmingEnemySpawner : ActionSceneComponent
    {
        /// <summary>
        /// Passing this as numEnemies makes the spawner never run out.
        /// </summary>
        public const int INFINITE = -1;
       

        private double enemyP;
        private int enemiesLeft;

        /// <summary>
        /// Creates an EnemyCharacter that can be added the EnemyCharacters of some scene
        /// </summary>
        public abstract EnemyCharacter Spawn();

        /// <summary>
        /// Create a new SwarmingEnemySpawner.
        /// </summary>
        /// <param name="scene">The scene that the spawner to be created in.</param>
        /// <param name="enemyP">The probability of an enemy sapwning each frame.</param>
        /// <param name="numEnemies">The number of enemies this spawner will spawn before being removed.</param>
        public SwarmingEnemySpawner(ActionScene scene, double enemyP, int numEnemies) : base(scene)
        {
            this.enemyP = enemyP;
            enemiesLeft = numEnemies;
        }

        public int EnemiesLeft
        {
            get
            {
                return enemiesLeft;
            }
        }

        public double EnemyP
        {
            get
            {
                return enemyP;
            }
            set
            {
                enemyP = value;
            }
        }

        /// <summary>
        /// Makes it so that enemies can sometimes be spawned.
        /// </summary>
        /// <param name="state">data concrenings what user input was given</param>
        public override void Update(ControlState state)
        {
            // Other negative counts never spawn, and the spawner is never removed because the
            // count only reaches zero by counting down.
            if (enemiesLeft == INFINITE || enemiesLeft > 0)
            {
                // Spawns with probability enemyP each frame.
                if (Game.Random.NextDouble() > 1 - enemyP)
                {
                    if (enemiesLeft != INFINITE)
                    {
                        enemiesLeft--;
                    }
                    EnemyCharacter enemy = Spawn();
                    Scene.PlaceBelowOrSideOfPlayArea(enemy);
                    Scene.EnemyCharacters.Add(enemy);
                }
            }
            // Removed on the same frame the last enemy is spawned.
            if (enemiesLeft == 0)
            {
                Remove = true;
            }
        }
    }
    public class Raptors : SwarmingEnemySpawner
    {
        public Raptors(ActionScene scene, double p, int num) : base(scene, p, num)
        {
        }

        public override EnemyCharacter Spawn()
        {
            return new Raptor(Scene, Vector2.Zero);
        }
    }
}
