/*
 * Shuffle-mode score screen drawn over an animated falling backdrop. It shows the stored high
 * score and, after a game, the last score too, with a two-button menu to play again or return to
 * the main menu. A negative lastScore, which the one-argument constructor passes, means no game
 * was just played. In that case the button labels change and the last-score line is omitted.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;

namespace WagonAdventure
{
	public class ShuffleHighScoreScreen : Scene
	{
		public const int BUFFER = 4;

		private ActionScene backdropScene;

		private TextRenderer textRenderer;
		private HorizontalMenu menu;

		private TextButton okButton;
		private TextButton backButton;
		private TextBox scoresTextBox;

		public ShuffleHighScoreScreen(Game game)
			: this(game, -1)
		{
		}

		public ShuffleHighScoreScreen(Game game, int lastScore)
			: base(game)
		{
			// The backdrop gets a random party and is updated with default input, so it animates
			// with no player control.
			backdropScene = new IntroFallingScene(Game, EmigrantParty.Random(Game));

			textRenderer = new TextRenderer(Game.Content);

			// The menu row's top sits one eighth of the safe-area height above its bottom, raised
			// by half a character height, with BUFFER margins on both sides.
			menu = new HorizontalMenu(Game,
				new BoundingRectangle(
					Game.TitleSafeArea.Min.X + BUFFER,
					Game.TitleSafeArea.Max.Y - Game.TitleSafeArea.Height / 8 - TextRenderer.CHARACTER_HEIGHT / 2,
					Game.TitleSafeArea.Width - BUFFER * 2,
					TextRenderer.CHARACTER_HEIGHT));

			okButton = new TextButton(Game, Vector2.Zero,
				lastScore < 0 ? "Let's Go!" : "Again!");
			menu.Items.Add(okButton);
			backButton = new TextButton(Game, Vector2.Zero,
				lastScore < 0 ? "Go Back" : "No More");
			menu.Items.Add(backButton);

			menu.Selected = true;
			menu.SelectedIndex = 0;

			// The high score is read once here, so the text does not change while the screen is
			// shown.
			string scoresText = "High Score: " + Game.SaveState.ShuffleScore + " Days";
			if (lastScore >= 0)
				scoresText = "Your Score: " + lastScore + " Days\n " + scoresText;

			scoresTextBox = new TextBox(Game,
				new BoundingRectangle(
					Game.TitleSafeArea.Min.X + BUFFER,
					Game.TitleSafeArea.Min.Y + Game.TitleSafeArea.Height / 4,
					Game.TitleSafeArea.Width - BUFFER * 2,
					Game.TitleSafeArea.Height / 4),
				scoresText);
		}

		public override void Update(ControlState state)
		{
			base.Update(state);

			// The backdrop is advanced before the menu, independent of the player's input.
			backdropScene.Update(default(ControlState));
			menu.Update(state);

			if (okButton.ButtonPressed == true)
			{
				SwitchTo = new ShuffleMode(Game);
			}
			else if (backButton.ButtonPressed == true || state.MenuBackPressed)
			{
				// When leaving through the menu-back input instead of the button, the button's
				// sound is played here.
				if (!backButton.ButtonPressed)
					Game.PlaySound(backButton.Sound);
				SwitchTo = new MainMenuScreen(Game);
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			backdropScene.DrawObjects(spriteBatch);

			// A black panel over the whole title safe area hides the backdrop behind the text and
			// menu.
			spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle(
				(int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y,
				(int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);
			string text = "Shuffle";
			// Centres the title using the character widths plus the gaps between them. For
			// example, 7 letters with a width of 8 and a gap of 1 give 62, so the title starts 31
			// left of centre.
			textRenderer.Draw(spriteBatch,
				new Vector2(
					Game.TitleSafeArea.Center.X - ((text.Length * TextRenderer.CHARACTER_WIDTH +
						(text.Length - 1) * TextRenderer.INTER_CHARACTER_WIDTH) / 2),
					Game.TitleSafeArea.Min.Y + BUFFER),
				Color.White, text);
			scoresTextBox.Draw(spriteBatch);
			menu.Draw(spriteBatch);
			DrawCursor(spriteBatch);
		}
	}
}
