/*
 * Menu button that shows one wagon type with its ox, drawn as a black silhouette until the save
 * state lists the wagon as unlocked. Its size comes from the wagon and ox sprites. Each Update
 * rechecks the unlock list before the Button logic runs, so a press plays the normal or the locked
 * sound.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
  /// <summary>
  /// Button to select wagon type.
  /// </summary>
  public class WagonTypeButton : Button {
    /// <summary>
    /// Sound for pressing a locked wagon type.
    /// </summary>
    public const string LOCKED_SOUND = "Sounds/beepbeeplow";


    // The represented wagon type.
    private WagonType wagonType;


    // Is this wagon unlocked yet?
    private bool unlocked;


    private SoundEffect unlockedSound, lockedSound;


    public WagonTypeButton(Game game, Vector2 position, WagonType wagonType)
                        : base(game,
                               new BoundingRectangle(position.X, position.Y,
                                                     0, 0)) {
      this.wagonType = wagonType;
      // Size must cover both the wagon and the ox drawn at OxPosition; e.g. ox at x 20 with width
      // 16 gives 36, unless the wagon sprite is wider.
      float width = wagonType.View.OxPosition.X + wagonType.View.OxSprite.Width;
      width = Math.Max(width, wagonType.View.Sprite.Width);
      float height = wagonType.View.OxPosition.Y +
                     wagonType.View.OxSprite.Height;
      height = Math.Max(height, wagonType.View.Sprite.Height);
      Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, width, height);

      unlocked = Game.SaveState.UnlockedWagons.Contains(wagonType.Name);
      // Keeps the select sound that Button's constructor loaded before Sound is switched.
      unlockedSound = Sound;
      lockedSound = Game.LoadSound(LOCKED_SOUND);
      Sound = unlocked ? unlockedSound : lockedSound;
    }


    public WagonType WagonType { get { return wagonType; } }


    public bool Unlocked { get { return unlocked; } }


    public override void Update(ControlState state) {
      // Refreshed before base.Update so a wagon unlocked meanwhile plays the right sound on this
      // frame's press.
      unlocked = Game.SaveState.UnlockedWagons.Contains(wagonType.Name);
      Sound = unlocked ? unlockedSound : lockedSound;

      base.Update(state);
    }


    public override void Draw(SpriteBatch spriteBatch) {
      base.Draw(spriteBatch);

      // Multiplying by black turns locked sprites into silhouettes.
      var color = unlocked ? Color.White : Color.Black;
      spriteBatch.Draw(wagonType.View.Sprite, Bounds.Min, color);
      spriteBatch.Draw(wagonType.View.OxSprite,
                       Bounds.Min + wagonType.View.OxPosition, color);
    }
  }
}
