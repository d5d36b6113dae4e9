/*
 * Shows a message with "Buy it!" and "Don't" buttons. Buy tries to open a web page through
 * Process.Start, waits one second, then exits the game. If starting the process throws, a message
 * screen reports the error and returns to this same screen. Don't switches to the scene supplied
 * by the caller.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Diagnostics;
using System.Threading;

namespace WagonAdventure
{
    public class PCAdScreen : Scene
    {
        public const string BUY = "Buy it!";
        public const string DONT = "Don't";

        public const string CANT_BUY_MESSAGE = "There was an error opening your web browser.  Sorry!";

        public const string URL = "http://www.desura.com/games/super-amazing-wagon-adventure";

        public const int MENU_WIDTH = 90;
        public const int MENU_HEIGHT = 10;

        private TextBox text;
        private HorizontalMenu menu;
        private Scene dontBuyScene;
        private TextButton buyButton;
        private TextButton dontBuyButton;

        public PCAdScreen(Game game, string message, Scene dontBuyScene)
            : base(game)
        {
            this.dontBuyScene = dontBuyScene;

            // The menu is centred on the bottom edge of the title-safe area, and the text fills
            // the space above it.
            BoundingRectangle b = new BoundingRectangle(this.Game.TitleSafeArea.Min.X + (this.Game.TitleSafeArea.Width - MENU_WIDTH) / 2f, this.Game.TitleSafeArea.Max.Y - MENU_HEIGHT,
                MENU_WIDTH, MENU_HEIGHT);
            this.menu = new HorizontalMenu(this.Game, b);

            this.buyButton = new TextButton(this.Game, Vector2.Zero, PCAdScreen.BUY);
            this.menu.Items.Add(this.buyButton);

            this.dontBuyButton = new TextButton(this.Game, Vector2.Zero, PCAdScreen.DONT);
            this.menu.Items.Add(this.dontBuyButton);
            
            this.menu.Selected = true;
            // "Buy it!" starts highlighted.
            this.menu.SelectedIndex = 0;

            BoundingRectangle b2 = new BoundingRectangle(this.Game.TitleSafeArea.Min.X, this.Game.TitleSafeArea.Min.Y,
                this.Game.TitleSafeArea.Width, this.Game.TitleSafeArea.Height - MENU_HEIGHT);
            this.text = new TextBox(this.Game, b2, message);
        }


        public override void Update(ControlState state)
        {
            base.Update(state);

            // The menu updates first so the button states checked below reflect this tick.
            this.menu.Update(state);

            if (this.buyButton.ButtonPressed)
            {
                try
                {
                    // Opens the address with the system's default handler; any exception, such as
                    // when no handler can start, lands in the catch below.
                    Process.Start(URL);
                    // Waits one second before exiting the game.
                    Thread.Sleep(1000);
                    this.Game.Exit();
                }
                catch (Exception)
                {
                    // Shows the error and then returns to this same screen instance, so its menu
                    // state is kept.
                    this.SwitchTo = new MessageScreen(this.Game, CANT_BUY_MESSAGE, this);
                }
            }
            else if (this.dontBuyButton.ButtonPressed)
                this.SwitchTo = this.dontBuyScene;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            this.text.Draw(spriteBatch);
            this.menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
