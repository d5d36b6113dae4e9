/*
 * Defines a menu row reading "Music Volume < NN >" that changes the saved music volume. While
 * selected, a mostly horizontal menu direction steps the volume by 1 within 0 to MAX_MUSIC_VOLUME.
 * Each step plays a beep and notifies the game, and a low beep sounds at a limit. A held direction
 * then waits PERIOD updates before repeating, and releasing clears the wait. Mouse presses inside
 * the hit boxes around < or > also step once. Draw places the label, arrows and value on the same
 * character grid the hit boxes use.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public class MusicVolumeSlider : MenuItem
    {
        public const int PERIOD = 15; // frames

        public const string LABEL = "Music Volume ";

        public const string CHANGE_SOUND = "Sounds/beep";

        public const string CANT_CHANGE_SOUND = "Sounds/beepbeeplow";

        private SoundEffect changesound;

        private SoundEffect cantChangeSound;

        private int counter;

        public MusicVolumeSlider(Game game, Vector2 position)
            : base(game, new BoundingRectangle(position.X, position.Y, 0, 0))
        {
            // Width covers the label plus four cells (<, two digits, >). With the 13-character
            // label, that is 17 character widths and 16 gaps.
            this.Bounds = new BoundingRectangle(this.Bounds.X, this.Bounds.Y, TextRenderer.CHARACTER_WIDTH * (MusicVolumeSlider.LABEL.Length + 4) + TextRenderer.INTER_CHARACTER_WIDTH * (MusicVolumeSlider.LABEL.Length + 3), TextRenderer.CHARACTER_HEIGHT);

            this.counter = 0;

            this.changesound = this.Game.LoadSound(MusicVolumeSlider.CHANGE_SOUND);
            this.cantChangeSound = this.Game.LoadSound(MusicVolumeSlider.CANT_CHANGE_SOUND);
        }

        public override void Update(ControlState state)
        {
            this.counter = Math.Max(this.counter - 1, 0);

            // Acts only when the repeat delay has expired and the horizontal part strictly exceeds
            // the vertical part, so a diagonal with equal parts does nothing.
            if (this.counter == 0 && state.MenuDirection.X != 0 && this.Selected && Math.Abs(state.MenuDirection.X) > Math.Abs(state.MenuDirection.Y))
            {
                if (state.MenuDirection.X > 0 && this.Game.SaveState.MusicVolume < SaveState.MAX_MUSIC_VOLUME)
                {
                    this.Game.SaveState.MusicVolume += 1;
                    this.Game.PlaySound(this.changesound);
                    this.Game.MusicVolumeChanged();
                }
                else if (state.MenuDirection.X < 0 && this.Game.SaveState.MusicVolume > 0)
                {
                    this.Game.SaveState.MusicVolume -= 1;
                    this.Game.PlaySound(this.changesound);
                    this.Game.MusicVolumeChanged();
                }
                else
                {
                    // At a limit, the low beep plays and the delay below is still set, so holding
                    // against the limit repeats the low beep.
                    this.Game.PlaySound(this.cantChangeSound);
                }

                // After a step, the counter reaches zero again on the 15th following update, so a
                // held direction steps once every 15 updates.
                this.counter = MusicVolumeSlider.PERIOD;
            }
            else if (state.MenuDirection.X == 0)
            {
                // Releasing the direction clears the delay, so the next press acts at once.
                this.counter = 0;
            }

            // Hit box for "<", which is drawn in cell 13. It starts one gap left of that cell,
            // spans the cell plus a gap on each side, and extends one pixel above and below the
            // text.
            BoundingRectangle lb = new BoundingRectangle(this.Bounds.Min.X + (TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * MusicVolumeSlider.LABEL.Length - TextRenderer.INTER_CHARACTER_WIDTH, this.Bounds.Min.Y - 1, TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH * 2, TextRenderer.CHARACTER_HEIGHT + 2);

            // A mouse step needs selection, mouse mode, window focus and a press inside the box;
            // at 0 it plays the low beep instead.
            if (this.Selected && this.Game.SaveState.UseMouse && state.MouseFocus && state.MousePressed && lb.Contains(state.MousePosition))
            {
                if (this.Game.SaveState.MusicVolume > 0)
                {
                    this.Game.SaveState.MusicVolume -= 1;
                    this.Game.PlaySound(this.changesound);
                    this.Game.MusicVolumeChanged();
                }
                else
                {
                    this.Game.PlaySound(this.cantChangeSound);
                }
            }

            // Hit box for ">", which is drawn in cell LABEL.Length+3, that is cell 16, and is
            // sized like the "<" box.
            BoundingRectangle rb = new BoundingRectangle(this.Bounds.Min.X + (TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * (MusicVolumeSlider.LABEL.Length + 3) - TextRenderer.INTER_CHARACTER_WIDTH, this.Bounds.Min.Y - 1, TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH * 2, TextRenderer.CHARACTER_HEIGHT + 2);

            if (this.Selected && this.Game.SaveState.UseMouse && state.MouseFocus && state.MousePressed && rb.Contains(state.MousePosition))
            {
                if (this.Game.SaveState.MusicVolume < SaveState.MAX_MUSIC_VOLUME)
                {
                    this.Game.SaveState.MusicVolume += 1;
                    this.Game.PlaySound(this.changesound);
                    this.Game.MusicVolumeChanged();
                }
                else
                {
                    this.Game.PlaySound(this.cantChangeSound);
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            this.Game.TextRenderer.Draw(spriteBatch, this.Bounds.Min, Color.White, MusicVolumeSlider.LABEL);

            // "<" is drawn grey at volume 0, when it can no longer lower the volume.
            this.Game.TextRenderer.Draw(spriteBatch, this.Bounds.Min + new Vector2((TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * MusicVolumeSlider.LABEL.Length, 0), this.Game.SaveState.MusicVolume > 0 ? Color.White : Color.Gray, "<");

            // The "00" format pads to two digits (5 becomes "05"), filling cells 14 and 15 between
            // the arrows.
            this.Game.TextRenderer.Draw(spriteBatch, this.Bounds.Min + new Vector2((TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * (MusicVolumeSlider.LABEL.Length + 1), 0), Color.White, string.Format("{0:00}", Game.SaveState.MusicVolume));

            // ">" is drawn grey at the maximum volume.
            this.Game.TextRenderer.Draw(spriteBatch, this.Bounds.Min + new Vector2((TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * (MusicVolumeSlider.LABEL.Length + 3), 0), this.Game.SaveState.MusicVolume < SaveState.MAX_MUSIC_VOLUME ? Color.White : Color.Gray, ">");
        }
    }
}
