/*
 * Shows the controller layout picture over a live scene and returns to the previous scene when
 * asked. The constructor builds a mountain pass scene with a random party as the backdrop and a
 * preselected Go Back button. Each update runs the backdrop with an empty control state, so it
 * keeps moving without reacting to the player. Draw puts a black panel over the title-safe area
 * and then draws the button, picture and cursor on it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class XboxControlsScreen : Scene
    {
        /// <summary>
        /// Content path of the graphic image to use.
        /// </summary>
        public const string GRAPHIC = "Graphics/controls";

        Texture2D image;

        ActionScene backdropScene;

        TextButton okButton;

        /// <summary>
        /// Scene to go back to; it is returned as it is rather than rebuilt.
        /// </summary>
        Scene previous;

        public XboxControlsScreen(Game game, Scene previous)
            : base(game)
        {
            this.previous = previous;
            backdropScene = new DrinkingMountainPassScene(Game, EmigrantParty.Random(Game));
            image = Game.Content.Load<Texture2D>(GRAPHIC);

            okButton = new TextButton(Game, Vector2.Zero, "Go Back");
            okButton.MoveCenterTo(new Vector2(Game.TitleSafeArea.Center.X, Game.TitleSafeArea.Max.Y - okButton.Bounds.Height / 2 - 6));

            okButton.Selected = true;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            // A new, empty ControlState each update means the backdrop's player receives no input.
            backdropScene.Update(new ControlState());

            okButton.Update(state);
            if (okButton.ButtonPressed || state.MenuBackPressed)
            {
                // The back key plays the button's sound here, since the button was not pressed.
                if (!okButton.ButtonPressed)
                {
                    Game.PlaySound(okButton.Sound);
                }
                SwitchTo = previous;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Do not call base.Draw() -- do not advance state here, draw the backdrop scene below

            backdropScene.DrawObjects(spriteBatch);

            // A black panel fills the whole title-safe area, so only the edge of the backdrop
            // shows.
            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y, (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

            okButton.Draw(spriteBatch);

            // Centered horizontally, 2 pixels below the top of the title-safe area.
            spriteBatch.Draw(image, new Vector2(Game.TitleSafeArea.Center.X - image.Width / 2, Game.TitleSafeArea.Min.Y + 2), Color.White);

            DrawCursor(spriteBatch);
        }
    }
}
