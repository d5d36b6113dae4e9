/*
 * Shows a small menu of choices over a still view of another action scene, then switches to
 * whichever scene the chosen option leads to. Option labels and scene factories are paired by
 * index. The constructor builds one button per label, and Update checks the buttons in order and
 * calls the matching factory only when its button is pressed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class DecisionScreen : Scene
    {
        public const int MENU_WIDTH = 90;
        public const int MENU_HEIGHT = 55;

        private ActionScene backdropScene;

        private VerticalMenu menu;

        private List<TextButton> buttons;

        /// <summary>
        /// Runs parallel to the options list and must have at least as many entries; each factory
        /// runs only if its button is pressed.
        /// </summary>
        private List<Func<Scene>> switchToScenes;

        public DecisionScreen(Game game, ActionScene backdropScene, List<string> options, List<Func<Scene>> switchToScenes) : base(game) 
        {
            this.backdropScene = backdropScene;
            this.switchToScenes = switchToScenes;
            // Centres the 90 by 55 menu horizontally within the title-safe area and rests its
            // bottom edge on that area's bottom.
            BoundingRectangle bounds = new BoundingRectangle((Game.TitleSafeArea.Min.X + (Game.TitleSafeArea.Width - MENU_WIDTH) / 2),
                Game.TitleSafeArea.Max.Y - MENU_HEIGHT, MENU_WIDTH, MENU_HEIGHT);
            
            menu = new VerticalMenu(game, bounds);

            buttons = new List<TextButton>();

            foreach (string s in options) 
            {
                TextButton button = new TextButton(game, Vector2.Zero, s);
                buttons.Add(button);
                menu.Items.Add(button);
            }
            
            menu.Selected = true;
            menu.SelectedIndex = 0;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            menu.Update(state);

            for (int i = 0; i < buttons.Count; i++) 
            {
                if (buttons[i].ButtonPressed) 
                {                    
                    // The first pressed button in list order decides the result, and returning
                    // stops any later button from overriding it.
                    SwitchTo = switchToScenes[i]();
                    return;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Only Draw is ever called on the backdrop scene, never Update, so it stays still
            // behind the menu.
            backdropScene.Draw(spriteBatch);
            
            spriteBatch.Draw(Game.SingleWhitePixel, 
                new Rectangle((int)Math.Round(menu.Bounds.Min.X), (int)Math.Round(menu.Bounds.Min.Y),
                (int)Math.Round(menu.Bounds.Width), (int)Math.Round(menu.Bounds.Height)),
                Color.Black);

            menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
