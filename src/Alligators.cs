using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	///<summary>A spawner of alligators.</summary>
	public class Alligators : ScrollingEnemySpawner
	{
		/// <summary>Creates Alligators.</summary>
		/// <param name='scene'>The scene that this object belongs to.</param>
		/// <param name='p'>The probability per update that an enemy will spawn if the player is not moving.</param>
		public Alligators(ActionScene scene, double p) : base(scene, p) {}

		/// <summary>
		/// Each spawn is created at the origin; the base spawner is expected to place it.
		/// </summary>
		public override EnemyCharacter Spawn()
		{
			return new Alligator(Scene, Vector2.Zero);
		}
	}
}
