/*
 * Defines a hunting critter of weight 1 whose behaviour comes entirely from HuntingCritter. It
 * supplies only its sprite, the weight, and a table of death messages chosen at random.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;


namespace WagonAdventure
{
	class Marmot : HuntingCritter
	{
		public const string SPRITE = "Graphics/marmot";

		public const int WEIGHT = 1;

		public static readonly string[] DEATH_MESSAGES = new string[]
		{
			"Somehow a marmot killed *.",
			"A marmot killed *.",
			"A small rodent killed *.",
			"A marmot murdered *.",
			"* didn't know what a marmot was until one killed him",
			"* was killed by a marmot.",
			"* died in the marmot attack.",
			"A cute little marmot killed *.",
			"A small mountain critter kiled *.",
			"A tiny little mountain rodent killed *.",
		};
		
		public Marmot(ActionScene scene, Vector2 position)
			: base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT)
		{

		}

		public override string GenerateDeathMessage()
		{
			// One entry is picked at random from the table.
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}

	}

}
