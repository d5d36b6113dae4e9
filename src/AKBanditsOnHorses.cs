using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Spawns swarming banditss on horses with ak47s.
    /// </summary>
    public class AKBanditsOnHorses : SwarmingBanditsOnHorses
    {
        /// <summary>
        /// Constructs a new spawner for swarming bandits on horses with ak47s.
        /// </summary>
        /// <param name="scene">Scene the spawner belongs to.</param>
        /// <param name="p">Spawn probability.</param>
        public AKBanditsOnHorses(ActionScene scene, double p)
            : base(scene, p) {
        }

        /// <summary>
        /// Spawns a swarming bandit on horseback armed with an AK.
        /// </summary>
        /// <returns>The new enemy.</returns>
        public override SwarmingBanditOnHorse Spawn(bool runRight) {
            AK ak = new AK(Game);
            // Each bandit's AK carries 10 rounds.
            ak.Ammo = 10;
            return new SwarmingBanditOnHorse(
                Scene, Vector2.Zero, runRight, ak, true);
        }
    }
}
