using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    /// <summary>
    /// PC Controls Screen
    /// 124 x 18 image
    /// </summary>
    public class PCControlsScreen : Scene
    {
        // constants
        public const string GRAPHIC = "Graphics/pccontrols";
        /// <summary>
        /// These must match the 124 x 18 menu strip the screen reserves at the bottom.
        /// </summary>
        public const int MENU_WIDTH = 124;
        public const int MENU_HEIGHT = 18;

        Texture2D image; // screen image
        ActionScene backdropScene; // for random backdrop
        HorizontalMenu menu; // menu within the screen, e.g., back and edit.
        TextButton backButton; // button to go back to forward scene
        TextButton editButton; // button to edit key bindings
        Scene previous; // what menu to which to return

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="game"></param>
        public PCControlsScreen(Game game, Scene previous) :
            base(game)
        {
            this.previous = previous;

            // Create a random backdrop.
            backdropScene = new IntroRiverCrossingScene(Game, EmigrantParty.Random(Game));

            // Load Image
            image = Game.Content.Load<Texture2D>(GRAPHIC);

            // create bounding rectangle so that its centered at the bottom
            BoundingRectangle bounds = new BoundingRectangle(Game.TitleSafeArea.Min.X + (Game.TitleSafeArea.Width - MENU_WIDTH) / 2,
                                                             Game.TitleSafeArea.Max.Y - MENU_HEIGHT, MENU_WIDTH, MENU_HEIGHT);

            // Create the menu, it will update items' positions
            menu = new HorizontalMenu(Game, bounds);
            menu.Selected = true; // needed

            // add items and create objects to track
            backButton = new TextButton(Game, Vector2.Zero, "Go Back");
            menu.Items.Add(backButton);
            editButton = new TextButton(Game, Vector2.Zero, "Edit");
            menu.Items.Add(editButton);
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            // The backdrop gets an empty control state so it animates without reacting to player
            // input.
            backdropScene.Update(new ControlState());

            // Update the menu.
            menu.Update(state);

            // go back
            if (backButton.ButtonPressed || state.MenuBackPressed)
            {
                // A button press already plays its own sound, so the sound is played here only
                // when the menu-back input was used instead.
                if (!backButton.ButtonPressed) // the back button wasn't pressed, playing sound
                {
                    Game.PlaySound(backButton.Sound); 
                }
                SwitchTo = previous;
            }
            // go to editing
            else if (editButton.ButtonPressed)
            {
                // The remapping screen is given this screen's previous scene, so leaving it skips
                // back past this screen.
                SwitchTo = new MovementRemappingScreen(Game, previous);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draw backdrop scene objects.
            backdropScene.DrawObjects(spriteBatch);

            // black screen
            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y,
                (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

            // draw image
            spriteBatch.Draw(image, new Vector2(Game.TitleSafeArea.Center.X - image.Width / 2, Game.TitleSafeArea.Min.Y + 2), Color.White);

            // Draw the menu.
            menu.Draw(spriteBatch);

            // Draw the cursor.
            DrawCursor(spriteBatch);
        }
    }
}
