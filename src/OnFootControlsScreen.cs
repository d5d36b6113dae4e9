/*
 * Shows a one-time controls image over a still forest backdrop, then moves on to the scene passed
 * in as next. The constructor checks the save flag first, and if the image was already shown it
 * only sets SwitchTo to next and returns before loading anything. Otherwise pressing the single OK
 * button sets the flag and goes through a SaveScreen on the way to next, so the flag is stored
 * first.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    /// <summary>
    /// A screen telling the player what the on foot controls are.
    /// </summary>
    public class OnFootControlsScreen : Scene
    {
        public const string GRAPHIC = "Graphics/pconfootcontrols";

        private Texture2D image;
        private ActionScene backdropScene;
        private TextButton okButton;
        private Scene next;

        public OnFootControlsScreen(Game game, Scene next)
            : base(game)
        {
            this.next = next;
            if (Game.SaveState.OnFootControlsShown)
            {
                SwitchTo = next;
                return;
            }
            backdropScene = new IntroForestScene(Game, EmigrantParty.Random(Game));
            // Zero scroll velocity keeps the backdrop from moving, and Update always feeds it
            // default(ControlState), so player input never reaches it.
            backdropScene.ScrollingVelocity = Vector2.Zero;
            image = Game.Content.Load<Texture2D>(GRAPHIC);
            okButton = new TextButton(Game, Vector2.Zero, "OK");
            // Centering at Max.Y minus half the button height minus 6 puts the button's bottom
            // edge 6 units above the bottom of the safe area.
            okButton.MoveCenterTo(new Vector2(Game.TitleSafeArea.Center.X, Game.TitleSafeArea.Max.Y - okButton.Bounds.Height / 2 - 6));
            okButton.Selected = true;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);
            backdropScene.Update(default(ControlState));
            okButton.Update(state);
            if (okButton.ButtonPressed)
            {
                Game.SaveState.OnFootControlsShown = true;
                SwitchTo = new SaveScreen(this, next);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            backdropScene.DrawObjects(spriteBatch);

            // Blacks out the whole title safe area, so the backdrop only shows around its edges.
            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y,
                (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

            okButton.Draw(spriteBatch);
            spriteBatch.Draw(image, new Vector2(Game.TitleSafeArea.Center.X - image.Width / 2,
                Game.TitleSafeArea.Min.Y + 2), Color.White);
            DrawCursor(spriteBatch);
        }
    }
}
