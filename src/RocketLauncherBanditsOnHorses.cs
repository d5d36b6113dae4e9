/*
 * Swarming bandit spawner whose riders each get a new rocket launcher holding one round of ammo.
 * The spawner passes the run direction and false for the final argument.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	public class RocketLauncherBanditsOnHorses : SwarmingBanditsOnHorses
	{
		public RocketLauncherBanditsOnHorses(ActionScene scene, double p)
			: base(scene, p)
		{
		}

		public override SwarmingBanditOnHorse Spawn(bool runRight)
		{
			RocketLauncher weapon = new RocketLauncher(Game);
			weapon.Ammo = 1;
			return new SwarmingBanditOnHorse(
				Scene, Vector2.Zero,
				runRight,
				weapon, false);
		}
	}
}
