/*
 * Shows a message above a horizontal row of buttons and switches to the scene paired with
 * whichever button is pressed. Buttons and target scenes are matched by index. Every option
 * therefore needs an entry at the same position in switchToScenes.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class ConfirmationDialogScreen : Scene
    {
        public const int MENU_WIDTH = 90;
        public const int MENU_HEIGHT = 10;

        private TextBox text;
        private HorizontalMenu menu;
        private List<TextButton> buttons;
        /// <summary>
        /// Target scene for each button, at the same index as in buttons.
        /// </summary>
        private List<Scene> switchToScenes;

        /// <summary>
        /// The message with one "OK" button that switches to the given scene.
        /// </summary>
        public ConfirmationDialogScreen(Game game, string message, Scene switchToScene)
            : this(game, message, new List<string> { "OK" }, new List<Scene> { switchToScene })
        {
        }

        public ConfirmationDialogScreen(Game game, string message, List<string> options, List<Scene> switchToScenes)
            : base(game)
        {
            this.switchToScenes = switchToScenes;

            // The menu is MENU_WIDTH wide, centred horizontally and resting on the bottom edge of
            // the title-safe area; for example, a safe area starting at x 0 and 160 wide puts it
            // at x 35.
            BoundingRectangle b = new BoundingRectangle(this.Game.TitleSafeArea.Min.X + (this.Game.TitleSafeArea.Width - MENU_WIDTH) / 2f, this.Game.TitleSafeArea.Max.Y - MENU_HEIGHT, 
                MENU_WIDTH, MENU_HEIGHT);
            this.menu = new HorizontalMenu(this.Game, b);

            this.buttons = new List<TextButton>();
            foreach (string o in options)
            {
                TextButton t = new TextButton(this.Game, Vector2.Zero, o);
                this.buttons.Add(t);
                this.menu.Items.Add(t);
            }
            this.menu.Selected = true;
            // The first option starts highlighted.
            this.menu.SelectedIndex = 0;

            // The text fills the safe area above the menu strip.
            BoundingRectangle b2 = new BoundingRectangle(this.Game.TitleSafeArea.Min.X, this.Game.TitleSafeArea.Min.Y, 
                this.Game.TitleSafeArea.Width, this.Game.TitleSafeArea.Height - MENU_HEIGHT);
            this.text = new TextBox(this.Game, b2, message);
        }


        public override void Update(ControlState state)
        {
            base.Update(state);

            // The menu updates first so that ButtonPressed reflects this tick's input.
            this.menu.Update(state);

            // If several buttons report pressed, the lowest index wins.
            for (int i = 0; i < this.buttons.Count; i++)
            {
                if (this.buttons[i].ButtonPressed)
                {
                    this.SwitchTo = this.switchToScenes[i];
                    break;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            this.text.Draw(spriteBatch);
            this.menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
