/*
 * Plains version of DiseaseScene. It sets the plains backdrop, places the player one third of the
 * way across and halfway down, and scrolls left. SwitchScenes picks the next scene: a rare branch
 * goes to the glitch buffalo herd, and otherwise days advance and a small buffalo herd follows.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure {
	
	public class DiseasePlainsScene : DiseaseScene {
		public const double GLITCH_P = 0.15;
		public const string TRANSITION_MESSAGE =
			"They came across a large herd of buffalo.";
		/// <summary>
		/// The glitch branch shows this fixed text and leaves EmigrantParty.Day unchanged.
		/// </summary>
		public const string GLITCH_TRANSITION_MESSAGE =
			"Day 2147483647\n" +
			" They came across a large herd of buffalo.";
		
		public DiseasePlainsScene(Game game, EmigrantParty emigrantParty)
			: base(game, emigrantParty) {

			Backdrop = new PlainsBackdrop(this);
			PlayerCharacter.MoveCenterTo(
				new Vector2(
					(PlayArea.Min.X * 2f / 3f + PlayArea.Max.X * 1f / 3f),
					(PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f)
				)
			);

			ScrollingVelocity = new Vector2(-1f, 0f);
		}

		public override void SwitchScenes() {
			// The chance scales with the wagon: a multiplier of 1 gives 15%, 2 gives 30%, and
			// about 6.67 or more always takes this branch.
			if (Game.Random.NextDouble() <
				GLITCH_P * EmigrantParty.WagonType.RareEventMultiplier) {

				string message =
					EmigrantParty.FormatMessage(GLITCH_TRANSITION_MESSAGE);
				
				SwitchTo = new MessageScreen(
					Game,
					message,
					new GlitchBuffaloHerdPlainsScene(Game, EmigrantParty)
				);
			} else {

				// Next(MAX_DAYS) + 1 adds between 1 and MAX_DAYS days.
				EmigrantParty.Day +=
					(Game.Random.Next(MAX_DAYS) + 1);
				string message = "Day " + EmigrantParty.Day + "\n ";
				message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

				SwitchTo = new MessageScreen(
					Game,
					message,
					new SmallBuffaloHerdPlainsScene(Game, EmigrantParty)
				);
			}
		}
	} /* class DiseasePlainsScene */
}
