using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

using WagonAdventure;

namespace WagonAdventure
{
  // A menu that's oriented vertically.  Each time one button is pressed, there
  // must be a delay before another can be pressed.
  public class VerticalMenu : LinearSelectionMenu
  {
    /// <summary>
    /// Number of Update calls between repeated moves while the stick stays held.
    /// </summary>
    public const int STICK_PERIOD = 15;  // The amount of time between ticks when hte stick is pressed one way

    private int stickCounter;

    public VerticalMenu(Game game, BoundingRectangle bounds)
      : base(game, bounds)
    {
      stickCounter = 0;
    }

    // Position the items evenly along the menu bounds
    public void UpdateLayout()
    {
      for (int i = 0; i < Items.Count; i++)
      {
        float y = Bounds.Min.Y;
        // These two lines add up to (2i+1) * Height / (2 * Count), which is the middle of slot i;
        // with a height of 400 and 4 items the centres fall at 50, 150, 250 and 350.
        y += (Bounds.Height * i) / Items.Count / 2;
        y += (Bounds.Height * (i + 1)) / Items.Count / 2;
        Items[i].MoveCenterTo(new Vector2(Bounds.Center.X, y));
      }
    }

    #region Update
    private void UpdateSelection(ControlState state)
    {
      // Counts down once per call, stopping at zero.
      stickCounter = Math.Max(stickCounter - 1, 0);

      // Move to the next or previous item in the list
      if (stickCounter == 0 && state.MenuDirection.Y != 0 &&
        Math.Abs(state.MenuDirection.Y) > Math.Abs(state.MenuDirection.X))
      {
        // Negative Y moves up the list.
        SelectedIndex += state.MenuDirection.Y < 0 ? -1 : 1;
        Game.PlaySound(Sound);

        // Wrap around if we go beyond the ends of the list
        if (SelectedIndex < 0)
        {
          SelectedIndex = Items.Count - 1;
        }
        else if (SelectedIndex >= Items.Count)
        {
          SelectedIndex = 0;
        }

        // The stick can't move for a least STICK_PERIOD calls to Update
        stickCounter = STICK_PERIOD;
      }
      else if (state.MenuDirection.Y == 0)
      {
        // Letting go resets the counter so quick separate taps each move at once, without waiting
        // out the repeat delay.
        stickCounter = 0;
      }
    }

    public override void Update(ControlState state)
    {
      if (Selected)
      {
        // The selection moves before the base update so items get this frame's selection state.
        UpdateSelection(state);
      }

      base.Update(state);

      // Layout is redone after every update, so items added later are still spaced evenly.
      UpdateLayout();
    }
    #endregion
  }
}
