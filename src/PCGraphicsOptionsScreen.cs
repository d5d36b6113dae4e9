/*
 * Builds a vertical menu over a mountain pass backdrop: a resolution selector, toggles for full
 * screen, CRT effect and motion blur, and a back button. Each toggle press writes its new state
 * into SaveState at once, and the selector writes the chosen resolution itself. Leaving, by the
 * back button or by the menu back input, asks Game.ChangeScreenSettings to apply the settings. The
 * screen then saves and returns to returnScene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    /// <summary>
    /// A screen that shows PC graphics options.
    /// </summary>
    public class PCGraphicsOptionsScreen : Scene
    {
        private ActionScene backdropScene;
        private VerticalMenu menu;
        private ResolutionSelector selector;
        private ToggleButton fullScreenToggle;
        private ToggleButton crtToggle;
        private ToggleButton blurToggle;
        private TextButton backButton;
        private Scene returnScene;

        public PCGraphicsOptionsScreen(Game game, Scene returnScene)
            : base(game)
        {
            this.returnScene = returnScene;
            backdropScene = new AfterPickupMountainPassScene(Game, EmigrantParty.Random(Game));
            menu = new VerticalMenu(Game, Game.TitleSafeArea);
            selector = new ResolutionSelector(Game, Vector2.Zero);
            menu.Items.Add(selector);
            fullScreenToggle = new ToggleButton(Game, Vector2.Zero, "Full Screen");
            menu.Items.Add(fullScreenToggle);
            // Each toggle starts from its saved value, so the menu opens showing the current
            // settings.
            fullScreenToggle.On = game.SaveState.FullScreen;
            crtToggle = new ToggleButton(Game, Vector2.Zero, "CRT Effect");
            menu.Items.Add(crtToggle);
            crtToggle.On = game.SaveState.CRTEffect;
            blurToggle = new ToggleButton(Game, Vector2.Zero, "Motion Blur");
            menu.Items.Add(blurToggle);
            blurToggle.On = game.SaveState.MotionBlur;
            backButton = new TextButton(Game, Vector2.Zero, "Go Back");
            menu.Items.Add(backButton);
            menu.Selected = true;
            // Index 0 is the resolution selector, the first item added.
            menu.SelectedIndex = 0;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);
            backdropScene.Update(default(ControlState));
            menu.Update(state);
            // Back is checked first, and the else-if chain handles at most one button press per
            // update.
            if (backButton.ButtonPressed || state.MenuBackPressed)
            {
                // When leaving came from the menu back input and not from the button, the button's
                // sound is played here so both ways of leaving sound alike.
                if (!backButton.ButtonPressed)
                {
                    Game.PlaySound(backButton.Sound);
                }
                // If a refresh is reported as needed, a WaitScreen with 1.0 is put before the
                // SaveScreen. Otherwise the save happens at once.
                bool needToRefresh = Game.ChangeScreenSettings();
                if (needToRefresh)
                {
                    SwitchTo = new WaitScreen(1.0, this, new SaveScreen(this, returnScene));
                }
                else
                {
                    SwitchTo = new SaveScreen(this, returnScene);
                }
            }
            else if (fullScreenToggle.ButtonPressed)
            {
                Game.SaveState.FullScreen = fullScreenToggle.On;
            }
            else if (crtToggle.ButtonPressed)
            {
                Game.SaveState.CRTEffect = crtToggle.On;
            }
            else if (blurToggle.ButtonPressed)
            {
                Game.SaveState.MotionBlur = blurToggle.On;
            }
        }


 
        public override void Draw(SpriteBatch spriteBatch)
        {
            backdropScene.DrawObjects(spriteBatch);

            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y,
                (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

            menu.Draw(spriteBatch);
            DrawCursor(spriteBatch);
        }
    }
}
