/*
 * Swarm of mounted bandits in which each spawned rider carries a new rifle holding two rounds.
 */
namespace WagonAdventure
{
    public class RifleBanditsOnHorses : SwarmingBanditsOnHorses
    {
        public RifleBanditsOnHorses(ActionScene scene, double p)
            : base(scene, p)
        { }

        public override SwarmingBanditOnHorse Spawn(bool runRight)
        {
            Rifle r = new Rifle(this.Game);
            // Each rider has its own rifle, so ammo counts are kept apart.
            r.Ammo = 2;
            return new SwarmingBanditOnHorse(this.Scene, Microsoft.Xna.Framework.Vector2.Zero, runRight, r, false);
        }
    }
}
