/*
 * A giant bee enemy that flies straight to the right at 1.5 units per update and moves on its own
 * rather than with the scene's scrolling. Each time a death message is asked for, it picks one of
 * its lines at random.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System;

namespace WagonAdventure
{
	public class Bee : Animal
	{
		public const string SPRITE = "Graphics/bee";
		public static readonly string[] DEATH_MESSAGES = { "* had a giant allergy to giant bees.",
			"The buzzing of the giant bee sounded like a chainsaw as the bee's stinger tore through *.",
			"* was stung to death by a giant bee.",
			"A giant bee stung * in the eye, killing him.",
			"* was allergic to bees, including giant bees.",
			"The giant bee's stinger piereced *'s chest, killing him.",
			"The giant bee's stinger ripped a hole in *'s face, causing him to bleed to death.",
			"The giant bee's stinger punctured *'s throat, killing him.",
			"* was killed by a giant bee.",
			"* was impaled on a giant bee's stinger." };
		
		/// <summary>
		/// Passes 1 to the Animal base in the slot that GiantBat fills with its FOOD_AMOUNT.
		/// </summary>
		public Bee(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, 1)
		{
			ScrollWithScene = false;
			Velocity = new Vector2(1.5f, 0);
		}
		
		public override string GenerateDeathMessage()
		{
			// Next(Length) returns 0 to Length - 1, so each of the ten messages is equally likely
			// and the index never runs past the array.
			return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
		}
	}
}
