/*
 * A one-time screen that shows the wagon controls picture over a still forest scene, with an OK
 * button. If the save state says it has already been shown, the constructor immediately switches
 * to the next scene. Otherwise, pressing OK records that it was shown and goes through a save
 * screen before continuing. The backdrop scene is drawn as scenery, with a black panel and the
 * picture drawn over it.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class WagonControlsScreen : Scene
    {
        public const string GRAPHIC = "Graphics/pcwagoncontrols";

        private Texture2D image;
        private ActionScene backdropScene;
        private TextButton okButton;
        private Scene next;

        public WagonControlsScreen(Game game, Scene next) : base(game)
        {
            this.next = next;
            if (Game.SaveState.WagonControlsShown)
                SwitchTo = next;
            else
            {
                // The forest scene exists only as animated scenery. It gets a random party, and
                // its scrolling is set to zero.
                backdropScene = new IntroForestScene(Game, EmigrantParty.Random(Game));
                backdropScene.ScrollingVelocity = Vector2.Zero;
                image = Game.Content.Load<Texture2D>(GRAPHIC);
                okButton = new TextButton(Game, Vector2.Zero, "OK");
                // Centers the button horizontally and sets its bottom edge 6 units above the
                // bottom of the title-safe area.
                okButton.MoveCenterTo(new Vector2(Game.TitleSafeArea.Center.X, Game.TitleSafeArea.Max.Y - okButton.Bounds.Height / 2 - 6));
                okButton.Selected = true;
            }
        }

        public override void Update(ControlState state)
        {
            base.Update(state);
            // The backdrop always receives an empty ControlState, so the player's input only
            // reaches the OK button.
            backdropScene.Update(new ControlState());
            okButton.Update(state);
            if (okButton.ButtonPressed)
            {
                Game.SaveState.WagonControlsShown = true;
                // The flag is set before the SaveScreen, so the save it triggers includes that the
                // screen was shown.
                SwitchTo = new SaveScreen(this, next);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Drawing order matters here: the backdrop first, then the black panel over the
            // title-safe area, then the button and the picture, and the cursor last so it is on
            // top.
            backdropScene.DrawObjects(spriteBatch);

            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y,
                (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

            okButton.Draw(spriteBatch);
            // The picture is centered horizontally and placed 2 units below the top of the
            // title-safe area.
            spriteBatch.Draw(image, new Vector2(Game.TitleSafeArea.Center.X - image.Width / 2, Game.TitleSafeArea.Min.Y + 2), Color.White);

            DrawCursor(spriteBatch);
        }
    }
}
