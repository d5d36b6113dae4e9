using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  // A set of buttons arranged along a line that the player is allowed to navigate
  // with the arrow keys
  public class LinearSelectionMenu : MenuItem
  {
    public const String BEEP_SOUND = "Sounds/beep";

    private SoundEffect sound;
    private List<MenuItem> items;
    private int selectedIndex;

    #region Properties
    public List<MenuItem> Items
    {
      get { return items; }
      // The setter swaps the whole list; the selected index is not checked against the new count.
      set { items = value; }
    }

    public int SelectedIndex
    {
      get { return selectedIndex; }
      // Not clamped here; VerticalMenu wraps it when moving, but direct assignment can leave it
      // out of range.
      set { selectedIndex = value; }
    }

    public SoundEffect Sound
    {
      get { return sound; }
    }
    #endregion

    public LinearSelectionMenu(Game game, BoundingRectangle bounds)
      : base(game, bounds)
    {
      items = new List<MenuItem>();

      sound = Game.LoadSound(BEEP_SOUND);

      selectedIndex = 0;
    }

    // Go through each menu item and update them
    public override void Update(ControlState state)
    {
      base.Update(state);

      for (int i = 0; i < items.Count; i++)
      {
        // Handle Mouse Moving
        if (Selected && Game.SaveState.UseMouse && state.MouseFocus && state.MouseMoving)
        {
          if (items[i].Bounds.Contains(state.MousePosition))
          {
            selectedIndex = i;
          }
        }

        // Only the selected item can be selected
        items[i].Selected = Selected && i == selectedIndex;

        items[i].Update(state);
      }
    }

    // Draw each item
    public override void Draw(SpriteBatch spriteBatch)
    {
      foreach (MenuItem item in items)
      {
        item.Draw(spriteBatch);
      }
    }
  }
}
