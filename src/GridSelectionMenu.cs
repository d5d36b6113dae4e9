using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
namespace WagonAdventure
{
    /// <summary>
    /// Player selects a menu item from a 2D grid of menu items.
    /// </summary>
    public class GridSelectionMenu : MenuItem
    {
        /// <summary>
        /// Time to wait in between menu item moves on a continuous joystick tilt.
        /// </summary>
        public const int STICK_PERIOD = 15;

        /// <summary>
        /// Beep when taking an action like moving a selction, killing all enemies, etc.
        /// </summary>
        public const string BEEP_SOUND = "Sounds/beep";

        /// <summary>
        /// Sound is played when changes are made in menu.
        /// </summary>
        SoundEffect sound;

        /// <summary>
        /// Two levels of list; each list may have different amounts of menu items.
        /// </summary>
        List<List<MenuItem>> items;

        /// <summary>
        /// Index of the current selection in the first level list.
        /// </summary>
        int selectedRow;

        /// <summary>
        /// Index of the current selection in the second level lists.
        /// </summary>
        int selectedColumn;

        /// <summary>
        /// Wait time in between selection changes due to joystick motions.
        /// </summary>
        int stickCounter;

        /// <summary>
        /// Create a grid selection menu on the game in screen coordinates.
        /// </summary>
        /// <param name="game">game containing the menu</param>
        public GridSelectionMenu(Game game, BoundingRectangle bounds)
            : base(game, bounds)
        {
            items = new List<List<MenuItem>>();
            sound = Game.LoadSound(BEEP_SOUND);
            selectedRow = 0;
            selectedColumn = 0;
            stickCounter = 0;
        }

        /// <summary>
        /// Grid of menu items in the menu.
        /// </summary>
        public List<List<MenuItem>> Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// First level list index of the currently selected item.
        /// </summary>
        public int SelectedRow
        {
            get { return selectedRow; }
            set { selectedRow = value; }
        }

        /// <summary>
        /// Second level list index of the currently selected item.
        /// </summary>
        public int SelectedColumn
        {
            get { return selectedColumn; }
            set { selectedColumn = value; }
        }

        /// <summary>
        /// Sound played on change of selection from player actions.
        /// </summary>
        public SoundEffect Sound
        {
            get { return sound; }
        }

        /// <summary>
        /// Move the menu items to their proper positions in the current bounds.
        /// </summary>
        public void UpdateLayout()
        {
            // Each row gets an equal horizontal band, and an item is centered in its band: the two
            // half-offsets sum to (row + 0.5) * Height / Items.Count. With 3 rows and height 90
            // the centers fall at 15, 45 and 75 above Min.Y.
            for (int row = 0; row < Items.Count; row++)
            {
                float y = Bounds.Min.Y;
                // Height * row is worked out before the divisions, so integer bounds are not
                // truncated down to zero first. The order of operations matters if the bounds are
                // integers.
                y += Bounds.Height * row / Items.Count / 2;
                y += Bounds.Height * (row + 1) / Items.Count / 2;
                for (int col = 0; col < Items[row].Count; col++)
                {
                    // Each row spreads its own item count across the full width, so rows of
                    // different lengths get different column spacing. Two items in a width of 100
                    // sit at 25 and 75.
                    float x = Bounds.Min.X;
                    x += Bounds.Width * col / Items[row].Count / 2;
                    x += Bounds.Width * (col + 1) / Items[row].Count / 2;
                    Items[row][col].MoveCenterTo(new Vector2(x, y));
                }
            }
        }

        /// <summary>
        /// Correct selected index positions from a bad position.
        /// </summary>
        private void FixSelection()
        {
            // Both indices wrap around. Moving past the last row lands on row 0, and moving before
            // row 0 lands on the last row. With no rows, selectedRow becomes -1, and the guard
            // below then skips the column fix.
            if (selectedRow < 0) selectedRow = items.Count - 1;
            else if (selectedRow >= items.Count) selectedRow = 0;
            if (selectedRow >= 0 && selectedRow < items.Count)
            {
                // Columns are checked against the length of the current row, because rows may hold
                // different numbers of items.
                if (selectedColumn < 0) selectedColumn = items[selectedRow].Count - 1;
                else if (selectedColumn >= items[selectedRow].Count) selectedColumn = 0;
            }
        }

        /// <summary>
        /// Update the selected item based on the control state.
        /// </summary>
        /// <param name="state">player controls</param>
        private void UpdateSelection(ControlState state)
        {
            // The counter only counts down to zero. While it is above zero, a held stick cannot
            // move the selection again, so a steady tilt steps once every STICK_PERIOD updates.
            stickCounter = Math.Max(stickCounter - 1, 0);
            bool beep = false;
            // Horizontal movement needs the X tilt to be at least as large as the Y tilt. On an
            // exact diagonal both blocks run, so column and row change in the same update.
            if (stickCounter == 0 && state.MenuDirection.X != 0 && Math.Abs(state.MenuDirection.X) >= Math.Abs(state.MenuDirection.Y))
            {
                beep = true;
                selectedColumn += state.MenuDirection.X < 0 ? -1 : 1;
                FixSelection();
            }
            if (stickCounter == 0 && state.MenuDirection.Y != 0 && Math.Abs(state.MenuDirection.Y) >= Math.Abs(state.MenuDirection.X))
            {
                beep = true;
                // This stores the horizontal center of the current item as a fraction of the row,
                // (col + 0.5) / count. Column 1 of 4 gives 0.375.
                double middlePosition = 0;
                if (selectedRow >= 0 && selectedRow < items.Count && selectedColumn >= 0 && selectedColumn < items[selectedRow].Count)
                {
                    middlePosition = selectedColumn * 0.5 / items[selectedRow].Count;
                    middlePosition += (selectedColumn + 1) * 0.5 / items[selectedRow].Count;
                }
                selectedRow += state.MenuDirection.Y < 0 ? -1 : 1;
                FixSelection();
                if (selectedRow >= 0 && selectedRow < items.Count)
                {
                    // The fraction is mapped onto the new row so the selection stays under roughly
                    // the same spot. A fraction of 0.375 on a 2-item row gives column 0. It stays
                    // 0 when the old position was invalid.
                    selectedColumn = (int)(middlePosition * items[selectedRow].Count);
                }
            }
            if (beep)
            {
                stickCounter = STICK_PERIOD;
                Game.PlaySound(sound);
            }
            else if (state.MenuDirection == Vector2.Zero)
            {
                stickCounter = 0;
            }
        }

        /// <summary>
        /// Update the state of the menu.
        /// Adjust for changes in item positions due to selections.
        /// </summary>
        /// <param name="state">player controls</param>
        public override void Update(ControlState state)
        {
            base.Update(state);
            if (Selected) UpdateSelection(state);
            for (int row = 0; row < items.Count; row++)
            {
                for (int col = 0; col < items[row].Count; col++)
                {
                    // The mouse only moves the selection while it is actually moving. A resting
                    // pointer does not override stick choices, and a hovered item wins over the
                    // stick only on the frames when the mouse moves.
                    if (Selected && Game.SaveState.UseMouse && state.MouseFocus && state.MouseMoving)
                    {
                        if (items[row][col].Bounds.Contains(state.MousePosition))
                        {
                            selectedRow = row;
                            selectedColumn = col;
                        }
                    }
                    // Only one item is flagged as selected, and none at all when the menu itself
                    // is unselected.
                    items[row][col].Selected = Selected && row == selectedRow && col == selectedColumn;
                    items[row][col].Update(state);
                }
            }
            // The layout is recomputed every update, so changes to Items or Bounds show up without
            // any other call.
            UpdateLayout();
        }

        /// <summary>
        /// Draw the menu and the menu items.
        /// </summary>
        /// <param name="spriteBatch">sprites to draw the menu with</param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            foreach (List<MenuItem> row in items)
            {
                foreach (MenuItem item in row)
                {
                    item.Draw(spriteBatch);
                }
            }
        }

    } // end of class GridSelectionMenu
} // end of namespace WagonAdventure
