/*
 * Turns a menu item into a pressable button. Each Update recomputes ButtonPressed from the accept
 * control while the button is selected, or from a mouse click inside its slightly widened bounds.
 * It plays the button's sound on the frame it is pressed. Because every call overwrites
 * ButtonPressed, a press lasts for a single Update.
 */
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
  /// <summary>
  /// Represents a clicked button on the game menu.
  /// </summary>
  public class Button : MenuItem {
    /// <summary>
    /// Name of the default sound effect resource
    /// </summary>
    public const string SELECT_SOUND = "Sounds/beepbeepup";


    private SoundEffect sound;


    private bool buttonPressed;


    public Button(Game game, BoundingRectangle bounds)
               : base(game, bounds) {
      // Initialize.
      sound = Game.LoadSound(SELECT_SOUND);
      buttonPressed = false;
    }


    public SoundEffect Sound {
      get { return sound; }
      set { sound = value; }
    }


    public bool ButtonPressed {
      get { return buttonPressed; }
      set { buttonPressed = value; }
    }


    public override void Update(ControlState state) {
      buttonPressed = Selected && state.MenuAcceptPressed;
      // Widens the bounds by HIGHLIGHT_OFSET on every side so a click on the drawn highlight frame
      // still counts; e.g. a 40x10 button at (100,50) accepts clicks in a 44x14 area starting at
      // (98,48).
      var toleranceBounds =
        new BoundingRectangle(Bounds.X - MenuItem.HIGHLIGHT_OFSET,
                              Bounds.Y - MenuItem.HIGHLIGHT_OFSET,
                              Bounds.Width + 2 * HIGHLIGHT_OFSET,
                              Bounds.Height + 2 * HIGHLIGHT_OFSET);
      // Mouse handler
      buttonPressed = buttonPressed ||
                      (Selected && Game.SaveState.UseMouse &&
                       toleranceBounds.Contains(state.MousePosition) &&
                       state.MousePressed && state.MouseFocus);


      // Play sound
      if (buttonPressed && sound != null) {
        // Sound may be set to null for a silent button, and WagonTypeButton swaps it between two
        // sounds.
        Game.PlaySound(sound);
      }
    }
  }
}
