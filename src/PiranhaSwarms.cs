using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace WagonAdventure {
    /// <summary>
    /// Spawns swarm of piranha.
    /// </summary>
    public class PiranhaSwarms : ActionSceneComponent {
        #region Fields
        /// <summary>
        /// The probability the swarm occurs.
        /// </summary>
        private double swarmP;

        /// <summary>
        /// Passed to PiranhaSwarm.
        /// </summary>
        private double piranhaP;

        /// <summary>
        /// Number of piranha.
        /// </summary>
        private int numPiranha;
        #endregion

        #region Constructors
        /// <summary>
        /// Frequently spawn piranha.
        /// </summary>
        /// <param name="swarmP">Probability per swarm.</param>
        /// <param name="piranhaP">Probability per piranha per swarm.</param>
        /// <param name="numPiranha">Number of piranha per swarm.</param>
        public PiranhaSwarms(ActionScene scene, double swarmP,
            double piranhaP, int numPiranha)
            : base(scene) {
            // A high swarmP only makes a new swarm more likely once the last one is gone.
            this.swarmP = swarmP;
            this.piranhaP = piranhaP;
            this.numPiranha = numPiranha;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The probability the swarm occurs.
        /// </summary>
        public double SwarmP {
            get {
                return swarmP;
            }
            set {
                swarmP = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Spawns a swarm.
        /// </summary>
        /// <param name="state">Not read here.</param>
        public override void Update(ControlState state) {
            // Each tick the spawner rolls with chance swarmP, and a swarm starts only if none is
            // already there.
            if (Game.Random.NextDouble() < swarmP) {
                // spawn only one at a time -- no overlapping
                if (Scene.Components.Count(c => c is PiranhaSwarm) == 0) {
                    // Each swarm gets its own piranhaP and number of piranha to spawn.
                    Scene.Components.Add(new PiranhaSwarm(Scene, piranhaP,
                        numPiranha));
                }
            }
        }
        #endregion
    }
}
