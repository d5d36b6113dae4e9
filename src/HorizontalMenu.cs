/*
 * A linear selection menu that lays its items out in one row and moves the selection left or right
 * from the horizontal menu direction. Update handles input only while the menu is selected, then
 * runs the base update, then recomputes item positions. This order keeps the layout in step with
 * the current item count and bounds.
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
    public class HorizontalMenu : LinearSelectionMenu
    {
        /// <summary>
        /// Ticks between repeated moves while the direction is held.
        /// </summary>
        public const int STICK_PERIOD = 15;
        private int stickCounter;

        public HorizontalMenu(Game game, BoundingRectangle bounds)
            :base(game, bounds)
        {
            stickCounter = 0;
        }

        public virtual void UpdateLayout()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                float x = Bounds.Min.X;
                // The two half-steps put item i in the middle of its slot. For example, with width
                // 300 and 3 items, i = 1 gives 300·1/3/2 + 300·2/3/2 = 50 + 100 = 150 from the
                // left, the centre of the 100–200 slot.
                x += Bounds.Width * i / Items.Count / 2.0f;
                x += Bounds.Width * (i + 1) / Items.Count / 2.0f;
                Items[i].MoveCenterTo(new Vector2(x, Bounds.Center.Y));
            }
        }

        public void UpdateSelection(ControlState state)
        {
            stickCounter = Math.Max(stickCounter - 1, 0);
            // Moves only when the push is mostly horizontal and the repeat counter has run out.
            // Holding the direction therefore steps once every STICK_PERIOD ticks.
            if (stickCounter == 0 && state.MenuDirection.X != 0.0f && Math.Abs(state.MenuDirection.X) > Math.Abs(state.MenuDirection.Y))
            {
                SelectedIndex = SelectedIndex + (state.MenuDirection.X < 0.0f ? -1 : 1);
                Game.PlaySound(Sound);
                // Wraps around. Stepping left from the first item goes to the last, and stepping
                // right from the last goes to the first.
                if (SelectedIndex < 0)
                {
                    SelectedIndex = Items.Count - 1;
                }
                else if (SelectedIndex >= Items.Count)
                {
                    SelectedIndex = 0;
                }
                stickCounter = STICK_PERIOD;
            }
            else if (state.MenuDirection.X == 0.0f)
            {
                // Releasing the horizontal direction clears the delay, so the next push moves at
                // once. A mostly vertical push with some X neither moves nor clears the delay.
                stickCounter = 0;
            }
        }

        public override void Update(ControlState state)
        {
            if (Selected)
            {
                UpdateSelection(state);
            }

            base.Update(state);

            UpdateLayout();
        }
    }
}
