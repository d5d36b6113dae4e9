/*
 * Records a survival run and announces whether it set a new best time for its mode. The
 * constructor finds the highest stored Time for modeTitle and, if this run beats it or none
 * exists, writes the new time into the save state. Update plays the matching voice once and, after
 * TIME seconds, moves on to SurvivalHighScoreScreen. A new best goes through a SaveScreen first.
 * When enough modes reach the three-star time, a golden wagon unlock screen is inserted before the
 * high score screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class SurvivalNewHighScoreScreen : Scene {
		public const string SONG = "TitleTheme";
		
		public const int TIME = 3;
		
		public const string NEW_TIME_SOUND = "Sounds/congratulationsvoice";
		public const string GAME_OVER_SOUND = "Sounds/gameovervoice";
		
		public const string NEW_TIME_MESSAGE = "New Best Time!";
		public const string GAME_OVER_MESSAGE = "Game Over";

		private string modeTitle;
		private Scene scene;
		private int time;
		private bool newBestTime;
		
		private TextRenderer textRenderer;
		
		private SoundEffect sound;
		
		private int counter;
		
		public SurvivalNewHighScoreScreen(Game game, string modeTitle, Scene scene, int time)
			: base(game) {
			
			this.modeTitle = modeTitle;
			this.scene = scene;
			
			textRenderer = new TextRenderer(Game.Content);
			
			this.time = time;
			SurvivalScore best = null;
			// Null entries are skipped; if a mode has several records, the highest Time is taken.
			foreach (SurvivalScore ss in Game.SaveState.SurvivalScores) {
				if (ss != null && modeTitle.Equals(ss.ModeTitle) &&
					(best == null || best.Time < ss.Time)) {
					
					best = ss;
				}
			}
			// A tie is not a new best: best 5000 against a run of 5000 keeps newBestTime false and
			// changes nothing.
			if (best != null && best.Time >= time) {
				newBestTime = false;
			} else {
				if (best == null) {
					Game.SaveState.SurvivalScores.Add(new SurvivalScore(modeTitle, time));
					newBestTime = true;
				} else {
					// Updates that record in place, so only the highest duplicate is changed.
					best.Time = time;
					newBestTime = true;
				}
			}
			
			sound =
				Game.LoadSound(newBestTime ? NEW_TIME_SOUND : GAME_OVER_SOUND);
			
			counter = TIME * Game.TICKS_PER_SECOND;
			
			Song = SONG;
		}
		
		public override void Update(ControlState state) {
			if (sound != null) {
				Game.PlaySound(sound);
				sound = null;
			}
			
			counter = Math.Max(counter - 1, 0);
			if (counter == 0) {
				if (newBestTime) {
					// Times are stored in ticks, so the threshold is converted from seconds; the
					// unlock path is taken only when the count of records at or above it equals
					// NUM_MODES exactly.
					if (Game.SaveState.SurvivalScores.Count(x => { return x.Time >= SurvivalHighScoreScreen.THREE_STAR_SECONDS * Game.TICKS_PER_SECOND; }) == SurvivalMenuScreen.NUM_MODES) {
						SwitchTo = new SaveScreen(this, new WagonUnlockScreen(
							Game,
							new GoldenWagonType(Game),
							new SurvivalHighScoreScreen(Game, modeTitle, scene, time)
						));
					} else {
						SwitchTo = new SaveScreen(this, new SurvivalHighScoreScreen(Game, modeTitle, scene, time));
					}
				} else {
					// Nothing changed, so the screen moves on without a save.
					SwitchTo = new SurvivalHighScoreScreen(Game, modeTitle, scene, time);
				}
			}
		}

		public override void Draw(SpriteBatch spriteBatch) {
			string message = (newBestTime ? NEW_TIME_MESSAGE : GAME_OVER_MESSAGE);
			textRenderer.Draw(
				spriteBatch,
				new Vector2(
					Game.TitleSafeArea.Center.X -
						(message.Length * TextRenderer.CHARACTER_WIDTH +
							(message.Length - 1) * TextRenderer.INTER_CHARACTER_WIDTH) / 2,
					Game.TitleSafeArea.Center.Y -
						TextRenderer.CHARACTER_HEIGHT / 2
				),
				Color.White,
				message
			);
		}
	} /* class SurvivalNewHighScoreScreen */
}
