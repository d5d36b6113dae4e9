/*
 * Shows a centered splash image, plays its sound once, and after a short countdown switches to the
 * content loading screen.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class SplashScreen : Scene
  {
    public static string SPRITE = "Graphics/splash";
    public const string SOUND = "Sounds/splash";

    public const int TIME = 2;

    // Time to wait before switching away
    private int countdown;

    private Texture2D sprite;

    private SoundEffect sound;

    public SplashScreen(Game game)
      : base(game)
    {
      // Two seconds expressed in ticks.
      countdown = TIME * Game.TICKS_PER_SECOND;

      // Load sprite
      sprite = Game.Content.Load<Texture2D>(SPRITE);

      // Load the sound
      sound = Game.LoadSound(SOUND);
    }

    public override void Draw(SpriteBatch spriteBatch)
    {
      // Subtracting half the sprite's size from the display center centers the image.
      spriteBatch.Draw(
        sprite,
        new Vector2(
          (Game.DisplayArea.Center.X - sprite.Width / 2),
          (Game.DisplayArea.Center.Y - sprite.Height / 2)
        ),
        Color.White
      );
    }

    public override void Update(ControlState state)
    {
      if (sound != null)
      {
        // On the first frame, play the sound.
        Game.PlaySound(sound);
        // Clearing the field is what keeps the sound from playing again on later updates.
        sound = null;
      }

      // Tick down
      // Once it hits zero, switch over
      countdown = Math.Max(countdown - 1, 0);
      if (countdown == 0)
      {
        // The clamp keeps the countdown at zero, so SwitchTo is set again on any later update.
        SwitchTo = new ContentLoadingScreen(Game);
      }

      base.Update(state);
    }
  }
}
