/*
 * Shows the title: a live backdrop scene behind a logo and a selected "Press Space" button,
 * waiting for a start press from any gamepad or the keyboard. The constructor builds and loads
 * everything once. Update runs the backdrop and polls input. On a press it records which player
 * pressed and switches to a load screen for the main menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace WagonAdventure {
    public class TitleScreen : Scene {
        #region Constants

        public const string LOGO_SPRITE = "Graphics/logo";
        public const string SONG = "TitleTheme";
        public const string SOUND = "Sounds/beepbeepup";

        #endregion
        #region Fields

        private SoundEffect sound;
        private ActionScene backdropScene;
        private Texture2D logo;
        private TextButton pressStart;

        #endregion
        #region Initialization

        public TitleScreen(Game game) : base(game) {
            backdropScene = new IntroForestScene(this.Game, EmigrantParty.Random(this.Game));
            backdropScene.PlayerCharacter.MoveCenterTo(backdropScene.PlayArea.Center);
            logo = this.Game.Content.Load<Texture2D>(LOGO_SPRITE);
            pressStart = new TextButton(this.Game, Vector2.Zero, "Press Space");
            // Centered horizontally on the display, with the button's bottom edge on the bottom of
            // the title-safe area.
            pressStart.MoveCenterTo(new Vector2(this.Game.DisplayArea.Center.X, this.Game.TitleSafeArea.Max.Y - pressStart.Bounds.Height / 2));
            pressStart.Selected = true;
            Song = SONG;
            sound = this.Game.LoadSound(SOUND);
        }

        #endregion
        #region Update and Draw

        public override void Draw(SpriteBatch spriteBatch) {
            backdropScene.DrawObjects(spriteBatch);
            // The logo is centered horizontally in the title-safe area, with its center a quarter
            // of the way down that area.
            spriteBatch.Draw(logo, new Vector2(this.Game.TitleSafeArea.X + (this.Game.TitleSafeArea.Width - logo.Width) / 2, this.Game.TitleSafeArea.Y + this.Game.TitleSafeArea.Height / 4 - logo.Height / 2), Color.White);
            pressStart.Draw(spriteBatch);
        }

        public override void Update(ControlState controlState) {
            // The backdrop gets a freshly constructed ControlState, not the controlState passed
            // in.
            backdropScene.Update(new ControlState());
            PlayerIndex playerIndex = PlayerIndex.One;
            bool startPressed = false;
            for (int i = 0; i < 4; ++i) {
                // Pads are checked in order from One to Four, and the first with Start or A down
                // wins. If pads Two and Four both press, Two is chosen.
                if (GamePad.GetState((PlayerIndex)i).Buttons.Start == ButtonState.Pressed || GamePad.GetState((PlayerIndex)i).Buttons.A == ButtonState.Pressed) {
                    playerIndex = (PlayerIndex)i;
                    startPressed = true;
                    break;
                }
            }
            if (!startPressed) {
                KeyboardState keyboardState = Keyboard.GetState();
                if (keyboardState.IsKeyDown(Keys.Space) || Keyboard.GetState().IsKeyDown(Keys.Enter)) {
                    playerIndex = PlayerIndex.One;
                    startPressed = true;
                }
            }
            if (startPressed) {
                this.Game.PlaySound(sound);
                if (this.Game.SelectedPlayerIndex != playerIndex) {
                    this.Game.SelectedPlayerIndex = playerIndex;
                    // SelectedDevice is cleared only when the pressing player changes, so a repeat
                    // press by the same player keeps it.
                    this.Game.SelectedDevice = null;
                }
                this.SwitchTo = new LoadScreen(this, new MainMenuScreen(this.Game));
            }
        }

        #endregion
    }
}
