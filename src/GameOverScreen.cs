/*
 * End screen for a win or a loss. It plays the matching voice once, on the first Update, and draws
 * the matching text centred in the title-safe area with the title theme playing. After TIME
 * seconds it switches to MainMenuScreen. The one-argument constructor means a loss.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
	public class GameOverScreen : Scene {
		public const string SONG = "TitleTheme";
		
		public const int TIME = 3;
		
		public const string WIN_SOUND = "Sounds/congratulationsvoice";
		public const string GAME_OVER_SOUND = "Sounds/gameovervoice";
		
		public const string WIN_MESSAGE = "Yeah! You Made It!";
		public const string GAME_OVER_MESSAGE = "Game Over";

		private bool win;
		private TextRenderer textRenderer;

		private SoundEffect sound;
		
		private int counter;
		
		public GameOverScreen(Game game)
			: this(game, false) {
		}
		
		public GameOverScreen(Game game, bool win)
			: base(game) {
			
			this.win = win;
			
			textRenderer = new TextRenderer(Game.Content);
			
			sound = Game.LoadSound(win ? WIN_SOUND : GAME_OVER_SOUND);
			
			counter = TIME * Game.TICKS_PER_SECOND;
			
			Song = SONG;
		}
		
		public override void Update(ControlState state) {
			// Clearing the field after playing means only the first Update plays the sound;
			// without it, the sound would restart every tick.
			if (sound != null) {
				Game.PlaySound(sound);
				sound = null;
			}
			counter = Math.Max(counter - 1, 0);
			// The counter stays at 0, so SwitchTo is set again on any later Update until the scene
			// changes.
			if (counter == 0) {
				SwitchTo = new MainMenuScreen(Game);
			}
		}

		public override void Draw(SpriteBatch spriteBatch) {
			string message = (win ? WIN_MESSAGE : GAME_OVER_MESSAGE);
			// Text width is n characters plus n - 1 gaps; "Game Over" is 9 characters and 8 gaps,
			// and half of that is subtracted from the centre.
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
	} /* class GameOverScreen */
}
