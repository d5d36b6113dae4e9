using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    /// <summary>
    /// XBox Options Menu
    /// Changes settings
    /// </summary>
    public class XboxOptionsScreen : Scene
    {
        ActionScene backdropScene; // for random backdrop
        VerticalMenu menu; // menu within the screen

        TextButton controlsButton; // button to go to controls screen
        TextButton graphicsButton; // button to go to graphics settings
        MusicVolumeSlider volumeSlider; // slider to change music volume
        TextSpeedSelector textSpeedSelector; // selector to change text speed
        ToggleButton vibrationToggle; // vibration on/off
        TextButton backButton; // back button, ends screen

        Scene returnScene; // where to return when done

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="game"></param>
        /// <param name="returnScene"></param>
        public XboxOptionsScreen(Game game, Scene returnScene) :
            base(game)
        {
            this.returnScene = returnScene;

            // Create a random backdrop.
            backdropScene = new IntroRaftingScene(Game, EmigrantParty.Random(Game));

            menu = new VerticalMenu(Game, Game.TitleSafeArea);

            controlsButton = new TextButton(Game, Vector2.Zero, "Controls"); // the controls screen
            menu.Items.Add(controlsButton);

            graphicsButton = new TextButton(Game, Vector2.Zero, "Graphics"); // a graphics adjustment screen
            menu.Items.Add(graphicsButton);

            volumeSlider = new MusicVolumeSlider(Game, Vector2.Zero);
            menu.Items.Add(volumeSlider);

            textSpeedSelector = new TextSpeedSelector(Game, Vector2.Zero);
            menu.Items.Add(textSpeedSelector);

            vibrationToggle = new ToggleButton(Game, Vector2.Zero, "Vibration");
            menu.Items.Add(vibrationToggle);
            // The toggle starts from the saved setting, so opening the screen does not change it.
            vibrationToggle.On = game.SaveState.Vibration;

            backButton = new TextButton(Game, Vector2.Zero, "Go Back"); // back to which ever menu came back
            menu.Items.Add(backButton);

            menu.Selected = true;
            menu.SelectedIndex = 0;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            backdropScene.Update(new ControlState());

            // Update the menu.
            menu.Update(state);

            // Is it time to go back?
            if (backButton.ButtonPressed || state.MenuBackPressed)
            {
                // Leaving goes through the save screen so that changed settings are stored before
                // returning.
                SwitchTo = new SaveScreen(this, returnScene);
            }
            else if (controlsButton.ButtonPressed)
            {
                SwitchTo = new XboxControlsScreen(Game, this);
            }
            else if (graphicsButton.ButtonPressed)
            {
                SwitchTo = new XboxGraphicsOptionsScreen(Game, this);
            }
            else if (vibrationToggle.ButtonPressed)
            {
                // This writes to the in-memory settings only; they are persisted when the save
                // screen runs on exit.
                Game.SaveState.Vibration = vibrationToggle.On;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draw backdrop scene objects.
            backdropScene.DrawObjects(spriteBatch);

            // black screen
            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y,
                (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

            // Draw the menu.
            menu.Draw(spriteBatch);

            // Draw the cursor.
            DrawCursor(spriteBatch);
        }
    }
}
