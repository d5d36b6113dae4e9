using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System.Threading;

namespace WagonAdventure
{
  // The pause menu
  public class PauseMenuScreen : Scene
  {
    private Scene backdropScene;
    private VerticalMenu menu;
    private TextButton continueButton;
    private TextButton optionsButton;
    private TextButton quitToMenuButton;
    private TextButton quitButton;

    public PauseMenuScreen(Game game, Scene backdropScene)
      : base(game)
    {
      // The paused scene is kept so it can be drawn behind the menu and resumed as it was.
      this.backdropScene = backdropScene;

      // Create menu buttons
      menu = new VerticalMenu(Game, Game.TitleSafeArea);
      continueButton = new TextButton(Game, Vector2.Zero, "Continue Adventure");
      menu.Items.Add(continueButton);

      optionsButton = new TextButton(Game, Vector2.Zero, "Help & Options");
      menu.Items.Add(optionsButton);

      quitToMenuButton = new TextButton(Game, Vector2.Zero, "Quit to Main Menu");
      menu.Items.Add(quitToMenuButton);

      quitButton = new TextButton(Game, Vector2.Zero, "Quit Game");
      quitButton.Sound = null; // The screen fades before the sound is played
      menu.Items.Add(quitButton);

      // Selecting the menu and its first item lets the keyboard work at once without using the
      // mouse.
      menu.Selected = true;
      menu.SelectedIndex = 0;
    }

    // Change what the buttons do when pressed
    public override void Update(ControlState state)
    {
      // Menu input is read after the base update, and the button checks follow the menu update so
      // presses from this frame are seen.
      base.Update(state);

      menu.Update(state);

      if (continueButton.ButtonPressed)
      {
        // Resuming switches back to the same scene object, so its state is kept.
        SwitchTo = backdropScene;
      }
      else if (optionsButton.ButtonPressed)
      {
        // This screen is passed in so that leaving the options returns to the pause menu.
        SwitchTo = new PCOptionsScreen(Game, this);
      }
      else if (quitToMenuButton.ButtonPressed)
      {
        SwitchTo = new MainMenuScreen(Game);
      }
      else if (quitButton.ButtonPressed)
      {
        // Blocks the game thread for a second before exiting.
        Thread.Sleep(1000);
        Game.Exit();
      }
    }

    // Draw the game screen as the backdrop with a fadeout overlay
    public override void Draw(SpriteBatch spriteBatch)
    {
      // The paused scene is drawn first so the overlay and menu sit on top of it.
      backdropScene.Draw(spriteBatch);

      // Draw an overlay the shows the buttons on top of the background requiring
      // text to be readable on a variety of backgrounds
      spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y, (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

      menu.Draw(spriteBatch);
      // The cursor is drawn last so it stays above the menu.
      DrawCursor(spriteBatch);
    }
  }
}
