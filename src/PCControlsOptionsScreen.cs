using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    /// <summary>
    /// PC Controls Options Screen
    /// </summary>
    public class PCControlsOptionsScreen : Scene
    {
        ActionScene backdropScene; // for random backdrop
        VerticalMenu menu; // menu within the screen

        TextButton xboxControlsButton;
        TextButton pcControlsButton;
        ToggleButton useMouseToggle;
        ToggleButton vibrationToggle;
        TextButton backButton; // back button, ends screen

        Scene returnScene; // where to return when done

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="game"></param>
        /// <param name="returnScene"></param>
        public PCControlsOptionsScreen(Game game, Scene returnScene) :
            base(game)
        {

            this.returnScene = returnScene;

            // Create a random backdrop.
            backdropScene = new IntroIslandScene(Game, EmigrantParty.Random(Game));

            menu = new VerticalMenu(Game, Game.TitleSafeArea);

            xboxControlsButton = new TextButton(Game, Vector2.Zero, "Xbox Controller"); // controller version
            menu.Items.Add(xboxControlsButton);

            pcControlsButton = new TextButton(Game, Vector2.Zero, "Keyboard & Mouse"); // pc version
            menu.Items.Add(pcControlsButton);

            useMouseToggle = new ToggleButton(Game, Vector2.Zero, "Mouse");
            menu.Items.Add(useMouseToggle);
            useMouseToggle.On = game.SaveState.UseMouse;

            vibrationToggle = new ToggleButton(Game, Vector2.Zero, "Vibration");
            menu.Items.Add(vibrationToggle);
            // Both toggles are loaded from the saved state so the screen opens showing the current
            // settings.
            vibrationToggle.On = game.SaveState.Vibration;

            backButton = new TextButton(Game, Vector2.Zero, "Go Back"); // back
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

            // go back
            if (backButton.ButtonPressed || state.MenuBackPressed)
            {
                // A button press already plays its own sound, so the sound is played here only
                // when the menu-back input was used instead.
                if (!backButton.ButtonPressed)
                {
                    Game.PlaySound(backButton.Sound);
                }
                // Leaving goes through the save screen so the mouse and vibration settings are
                // stored.
                SwitchTo = new SaveScreen(this, returnScene);
            }
            // go to xbox controls
            else if (xboxControlsButton.ButtonPressed)
            {
                SwitchTo = new XboxControlsScreen(Game, this);
            }
            // go to pc controls
            else if (pcControlsButton.ButtonPressed)
            {
                SwitchTo = new PCControlsScreen(Game, this);
            }
            // set the use mouse value
            else if (useMouseToggle.ButtonPressed)
            {
                Game.SaveState.UseMouse = useMouseToggle.On;
            }
            // change the vibration setting
            else if (vibrationToggle.ButtonPressed)
            {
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
