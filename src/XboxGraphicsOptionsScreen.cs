/*
 * An options screen with toggles for CRT effect, motion blur and lens flare, shown over an
 * animated mountain-pass scene with a random party. The CRT and blur toggles start from the save
 * state and are written back to it as soon as they are pressed. Leaving by the button or the back
 * input goes through a SaveScreen to returnScene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class XboxGraphicsOptionsScreen : Scene
    {
        private ActionScene backdropScene;

        private VerticalMenu menu; 

        private ToggleButton crtToggle;
        private ToggleButton blurToggle;
        private ToggleButton lensFlareToggle;
        private TextButton backButton;

        private Scene returnScene;

        public XboxGraphicsOptionsScreen(Game game, Scene returnScene) : base(game)
        {
            this.returnScene = returnScene;
            
            // Serves only as moving scenery; Update drives it with an empty ControlState.
            backdropScene = new AfterPickupMountainPassScene(Game, EmigrantParty.Random(Game));
            
            menu = new VerticalMenu(game, Game.TitleSafeArea);

            crtToggle = new ToggleButton(game, Vector2.Zero, "CRT Effect");
            menu.Items.Add(crtToggle);
            crtToggle.On = game.SaveState.CRTEffect;

            blurToggle = new ToggleButton(game, Vector2.Zero, "Motion Blur");
            menu.Items.Add(blurToggle);
            blurToggle.On = game.SaveState.MotionBlur;

            lensFlareToggle = new ToggleButton(game, Vector2.Zero, "Lens Flare");
            // Lens flare starts randomly on or off, and unlike the other two toggles, Update
            // copies its value nowhere.
            lensFlareToggle.On = Game.Random.Next(2) == 0;
            menu.Items.Add(lensFlareToggle);

            backButton = new TextButton(game, Vector2.Zero, "Go Back");
            menu.Items.Add(backButton);

            menu.Selected = true;
            menu.SelectedIndex = 0;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            backdropScene.Update(new ControlState());

            menu.Update(state);

            if (backButton.ButtonPressed || state.MenuBackPressed)
            {
                // The sound plays here only for the back input, not for the button itself.
                if (!backButton.ButtonPressed)
                {
                    Game.PlaySound(backButton.Sound);
                }
                SwitchTo = new SaveScreen(this, returnScene);                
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

            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X,
                (int)Game.TitleSafeArea.Min.Y, (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height),
                Color.Black);

            menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
