/*
 * A horizontal menu that shows only the selected item, centred in a grey box, with arrow sprites
 * on its left and right edges. Selection changes through the inherited direction handling, or by
 * clicking an arrow when the save state enables the mouse. The arrow hit boxes in Update line up
 * with where Draw places the sprites. This Update does not call the base update: it updates only
 * the selected item and then re-centres every item.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace WagonAdventure
{
    public class LeftRightArrowlMenu : HorizontalMenu
    {
        private Texture2D arrowSprite;

        /// <summary>
        /// Asset path loaded once in the constructor. Changing it afterwards does not affect the
        /// sprite already loaded.
        /// </summary>
        public string ARROW_SPRITE = "Graphics/menuarrow";

        public LeftRightArrowlMenu(Game game, BoundingRectangle bounds)
            :base(game, bounds)
        {
            arrowSprite = Game.Content.Load<Texture2D>(ARROW_SPRITE);
        }

        /// <summary>
        /// Every item is stacked on the centre. This works because Draw shows only the selected
        /// item.
        /// </summary>
        public override void UpdateLayout()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].MoveCenterTo(Bounds.Center);
            }
        }

        public override void Update(ControlState state)
        {
            if (Selected)
            {
                UpdateSelection(state);
            }

            // Left arrow hit box, flush with the left edge and vertically centred.
            BoundingRectangle leftBounds = new BoundingRectangle(Bounds.Min.X, Bounds.Min.Y + Bounds.Height / 2 - arrowSprite.Height / 2, arrowSprite.Width, arrowSprite.Height);
            // A click needs mouse mode on, the cursor inside the box, mouse focus and a press, all
            // in the same update.
            if (Game.SaveState.UseMouse && leftBounds.Contains(state.MousePosition) && state.MouseFocus && state.MousePressed)
            {
                SelectedIndex -= 1;
                Game.PlaySound(Sound);
                if (SelectedIndex < 0)
                {
                    // Adding Items.Count wraps -1 to the last index. With 3 items, -1 becomes 2.
                    SelectedIndex += Items.Count;
                }
            }

            // Right arrow hit box, flush with the right edge. Max.Y - Height/2 is the vertical
            // centre, so this box lines up with the left one.
            BoundingRectangle rightBounds = new BoundingRectangle(Bounds.Max.X - arrowSprite.Width, Bounds.Max.Y - Bounds.Height / 2 -arrowSprite.Height / 2, arrowSprite.Width, arrowSprite.Height);
            if (Game.SaveState.UseMouse && rightBounds.Contains(state.MousePosition) && state.MouseFocus && state.MousePressed)
            {
                SelectedIndex += 1;
                Game.PlaySound(Sound);
                if (SelectedIndex >= Items.Count)
                {
                    // Subtracting Items.Count wraps an index past the end back to 0.
                    SelectedIndex -= Items.Count;
                }
            }

            for (int i = 0; i < Items.Count; i++)
            {
                // An item is marked selected only if it is at SelectedIndex and the menu itself is
                // selected. Only that item gets an update.
                Items[i].Selected = Selected && i == SelectedIndex;
                if (Items[i].Selected)
                {
                    Items[i].Update(state);
                }
            }

            // Re-centres the items after any change made during this update.
            UpdateLayout();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Scales the one-pixel texture to the full bounds to fill the grey background.
            spriteBatch.Draw(Game.SingleWhitePixel, Bounds.Min, null, Color.Gray, 0.0f, Vector2.Zero, new Vector2(Bounds.Width, Bounds.Height), SpriteEffects.None, 0.0f);

            // Guards against an empty menu or an index outside the item list.
            if (SelectedIndex >= 0 && SelectedIndex < Items.Count)
            {
                Items[SelectedIndex].Draw(spriteBatch);
            }

            // Right arrow, unflipped. The offset puts the sprite's right edge on the bounds' right
            // edge, vertically centred.
            spriteBatch.Draw(arrowSprite, Bounds.Max - new Vector2(arrowSprite.Width, Bounds.Height / 2 + arrowSprite.Height / 2), Color.White);
            // The same sprite, flipped horizontally, is the left arrow, placed flush with the left
            // edge.
            spriteBatch.Draw(arrowSprite, Bounds.Min + new Vector2(0.0f, Bounds.Height / 2 - arrowSprite.Height / 2), null, Color.White, 0.0f, Vector2.Zero, new Vector2(1.0f, 1.0f), SpriteEffects.FlipHorizontally, 0.0f);
        }
    }
}
