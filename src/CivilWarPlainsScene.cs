/*
 * Timed plains battle scene. The constructor adds a Troops component, powerups and a leftward
 * scroll, and starts a countdown of TIME seconds in ticks. Halfway through the countdown, every
 * Troops component is switched to Confederate. When the countdown reaches 0, CheckForWin shows the
 * party's transition message and then moves to OnFootPlainsTransitionScene.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure {
	public class CivilWarPlainsScene : WagonScene {
		public const string GAME_OVER_MESSAGE =
			"The party's journey ended there in the battle.";
		public const string TRANSITION_MESSAGE =
			"The wagon's interference in the battle decimated both Union and " +
			"Confederate forces.  The war was lengthened, and there was great " +
			"loss of life.";
		public const float TROOP_P = 0.03f;
		public const int TIME = 40;
		
		private int counter;
		
		public CivilWarPlainsScene(Game game, EmigrantParty emigrantParty)
			: base(game, emigrantParty) {
			Backdrop = new PlainsBackdrop(this);
			PlayerCharacter.MoveCenterTo(
				new Vector2(
					(PlayArea.Min.X * 2f / 3f + PlayArea.Max.X * 1f / 3f),
					(PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f)
				)
			);
			Components.Add(
				new Troops(this, TROOP_P, false)
			);
			Components.Add(new Powerups(this, 3));

			ScrollingVelocity = new Vector2(-1f, 0f);

			counter = TIME * Game.TICKS_PER_SECOND;
		}
		
		public override void Update(ControlState state) {
			// Clamped at 0 so that CheckForWin keeps seeing 0 on every later tick.
			counter = Math.Max(counter - 1, 0);
			// TIME / 2 * 60 is 20 * 60 = 1200 ticks remaining; the change fires only on the single
			// tick where the counter equals that value.
			if (counter == (TIME / 2 * 60)) {
				for (int i = 0; i < Components.Count; i++) {
					if (Components[i] is Troops) {
						(Components[i] as Troops).Confederate = true;
					}
				}
			}
			
			// Runs after the troop switch, so the base update already sees the new side.
			base.Update(state);
		}
		
		public override void GameOver() {
			SwitchTo =
				new MessageScreen(
					Game,
					GAME_OVER_MESSAGE,
					new GameOverScreen(Game)
				);
		}
		
		public override void CheckForWin() {
			if (counter == 0) {
				string message =
					EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
				SwitchTo = new MessageScreen(
					Game,
					message,
					new OnFootPlainsTransitionScene(Game, EmigrantParty)
				);
			}
		}
	} /* class CivilWarPlainsScene */
}
