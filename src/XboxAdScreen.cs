using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
namespace WagonAdventure
{
    /// <summary>
    /// An Xbox-based advertisment screen.
    /// </summary>
    public class XboxAdScreen : Scene
    {
        /// <summary>
        /// Message on the buy button.
        /// </summary>
        public const string BUY = "Buy it!";

        /// <summary>
        /// Message on the don't buy button.
        /// </summary>
        public const string DONT = "Don't";

        /// <summary>
        /// Message to display when a profile lacks purchase privileges.
        /// </summary>
        public const string CANT_BUY_MESSAGE = "It seems the profile you are signed in to doesn't have permission to buy the game.  Sorry!\n Please sign in with a different profile and try again.";

        /// <summary>
        /// Thank you when the game is already purchased.
        /// </summary>
        public const string THANKS_MESSAGE = "Thank you!";

        /// <summary>
        /// Choice between buy and don't buy.
        /// </summary>
        HorizontalMenu menu;

        /// <summary>
        /// Scene to display on buy.
        /// </summary>
        Scene buyScene;

        /// <summary>
        /// Scene to display on don't buy.
        /// </summary>
        Scene dontBuyScene;

        /// <summary>
        /// Button for making a purchase.
        /// </summary>
        TextButton buyButton;

        /// <summary>
        /// Button for not making a purchase.
        /// </summary>
        TextButton dontBuyButton;

        /// <summary>
        /// Number of pixels wide for the menu.
        /// </summary>
        public const int MENU_WIDTH = 90;

        /// <summary>
        /// Number of pixels high for the menu.
        /// </summary>
        public const int MENU_HEIGHT = 10;

        /// <summary>
        /// Ad text to display.
        /// </summary>
        TextBox text;

        /// <summary>
        /// Create an ad screen.
        /// </summary>
        /// <param name="game">game running the screen</param>
        /// <param name="message">ad text to display</param>
        /// <param name="buyScene">screen to show on buying the game</param>
        /// <param name="dontBuyScene">screen to show on not buying the game</param>
        public XboxAdScreen(Game game, string message, Scene buyScene, Scene dontBuyScene)
            : base(game)
        {
            this.buyScene = buyScene;
            this.dontBuyScene = dontBuyScene;
            // The menu is centered horizontally along the bottom edge of the title-safe area, and
            // the text box fills the space above it.
            BoundingRectangle menuBounds = new BoundingRectangle(
                this.Game.TitleSafeArea.Min.X + (this.Game.TitleSafeArea.Width - MENU_WIDTH) / 2,
                this.Game.TitleSafeArea.Max.Y - MENU_HEIGHT,
                MENU_WIDTH, MENU_HEIGHT);
            menu = new HorizontalMenu(this.Game, menuBounds);
            buyButton = new TextButton(this.Game, Vector2.Zero, BUY);
            menu.Items.Add(buyButton);
            dontBuyButton = new TextButton(this.Game, Vector2.Zero, DONT);
            menu.Items.Add(dontBuyButton);
            // The buy button starts highlighted, so a player who confirms straight away gets the
            // buy path.
            menu.Selected = true;
            menu.SelectedIndex = 0;
            BoundingRectangle textBounds = new BoundingRectangle(
                this.Game.TitleSafeArea.Min.X,
                this.Game.TitleSafeArea.Min.Y,
                this.Game.TitleSafeArea.Width,
                this.Game.TitleSafeArea.Height - MENU_HEIGHT);
            text = new TextBox(this.Game, textBounds, message);
        }

        /// <summary>
        /// Update the state of the ad and handle input to make choices.
        /// </summary>
        /// <param name="state">player input</param>
        public override void Update(ControlState state)
        {
            base.Update(state);
            menu.Update(state);
            // Outside trial mode (already bought, or bought through the marketplace shown below)
            // the screen always moves on to the thank-you dialog and then to buyScene. This is
            // checked on every update, so a purchase made while this screen is open is noticed on
            // the next frame.
            if (Guide.IsTrialMode == false)
            {
                // in full mode, go to the buy screen
                SwitchTo = new ConfirmationDialogScreen(Game, THANKS_MESSAGE, buyScene);
            }
            else
            {
                // in trial mode, show the ad screen and 
                // wait for an action by the player
                if (buyButton.ButtonPressed)
                {
                    // A profile must be signed in at the selected index and be allowed to purchase
                    // content. The guide must also be hidden, since ShowMarketplace fails while it
                    // is open.
                    if (Gamer.SignedInGamers[this.Game.SelectedPlayerIndex] != null && 
                        Gamer.SignedInGamers[this.Game.SelectedPlayerIndex].Privileges.AllowPurchaseContent &&
                        Guide.IsVisible == false)
                    {
                        // attempt to buy the game; may fail if selected player has no privileges
                        try
                        {
                            // Any exception is ignored and the screen stays put, so the player can
                            // try again. Success is only seen later, through IsTrialMode.
                            Guide.ShowMarketplace(this.Game.SelectedPlayerIndex);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // move on, but don't actually buy the game
                        SwitchTo = new MessageScreen(Game, CANT_BUY_MESSAGE, this);
                    }
                }
                else if (dontBuyButton.ButtonPressed)
                {
                    SwitchTo = dontBuyScene;
                }
            }
        }

        /// <summary>
        /// Draw the ad, menu, and a cursor.
        /// </summary>
        /// <param name="spriteBatch">sprites to draw the screen with</param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            text.Draw(spriteBatch);
            menu.Draw(spriteBatch);
            DrawCursor(spriteBatch);
        }

    } // end of class XboxAdScreen
} // end of namespace WagonAdventure
