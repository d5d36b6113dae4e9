/*
 * Defines a spawner that, on each update, adds a wolf placed to the right of the safe play area
 * with probability p. A wolf is added only when no enemy is a wolf with zero or negative X
 * velocity. A limited supply counts down per wolf, while INFINITE never runs out.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Wolves : ActionSceneComponent
    {
        public const int INFINITE = -1; // using this constant for numWolves argument to have the component spawn wolves indefinitely

        private double p;

        private int num;

        public Wolves(ActionScene scene, double p, int num)
            : base(scene)
        {
            this.p = p;

            this.num = num;
        }

        public int WolvesLeft
        {
            get
            {
                return this.num;
            }
        }

        /// <summary>
        /// Can be changed while the component runs to raise or lower the per-update spawn chance.
        /// </summary>
        public double EnemyP
        {
            get
            {
                return p;
            }
            set
            {
                this.p = value;
            }
        }

        public override void Update(ControlState state)
        {
            // Spawning stops at 0. Negative values other than INFINITE also never spawn.
            if (this.num > 0 || this.num == Wolves.INFINITE)
            {
                if (this.Game.Random.NextDouble() < this.p)
                {
                    // Counts every non-wolf enemy and every wolf with positive X velocity; a wolf
                    // with X velocity of zero or less blocks spawning.
                    int wolvesRunningAway = this.Scene.EnemyCharacters.Count(c => !(c is Wolf) || (c as Wolf).Velocity.X > 0);

                    // only spawn when no wolf is running towards the wagon
                    if (wolvesRunningAway == this.Scene.EnemyCharacters.Count)
                    {
                        // Only a finite supply decreases, so num 3 yields exactly three wolves.
                        if (!(this.num == Wolves.INFINITE))
                        {
                            this.num--;
                        }

                        Wolf wolf = new Wolf(this.Scene, Vector2.Zero);

                        this.Scene.PlaceRightOfSafePlayArea(wolf);

                        this.Scene.EnemyCharacters.Add(wolf);
                    }
                }
            }
        }
    }
}
