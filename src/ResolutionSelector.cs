/*
 * Offers a left-right choice among screen sizes: each size the adapter's display modes report,
 * plus the current back buffer size and 1280x720, sorted by pixel area. A held horizontal menu
 * direction steps at most once per PERIOD ticks, and a mouse click near the < or > steps once.
 * Each step moves the choice one place, plays a sound, rebuilds the label and bounds, and writes
 * the choice into SaveState.Resolution. A step past either end plays a low sound instead and
 * changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    /// <summary>
    /// Represents a menu portion that select the active screen resolution.
    /// </summary>
    public class ResolutionSelector : MenuItem
    {
        /// <summary>
        /// The repeat delay while a direction is held, a quarter of a second in ticks.
        /// </summary>
        public const int PERIOD = Game.TICKS_PER_SECOND / 4;
        public const string CHANGE_SOUND = "Sounds/beep";
        public const string CANT_CHANGE_SOUND = "Sounds/beepbeeplow";

        private SoundEffect changesound;
        private SoundEffect cantChangeSound;

        /// <summary>
        /// Ticks left before a held direction may step again. 0 means the next direction input
        /// acts.
        /// </summary>
        private int counter;
        private List<Resolution> resolutions;
        /// <summary>
        /// Index into the sorted resolutions of the choice being shown.
        /// </summary>
        private int current;
        private string text;

        public ResolutionSelector(Game game, Vector2 position)
            : base(game, new BoundingRectangle(position.X, position.Y, 0, 0))
        {
            resolutions = new List<Resolution>();
            DisplayModeCollection modes = game.GraphicsDevice.Adapter.SupportedDisplayModes;
            foreach (DisplayMode mode in modes)
            {
                Resolution resolution = new Resolution(mode.Width, mode.Height);
                // A size is added only if the list does not already contain it, since display
                // modes can repeat a size with other formats or refresh rates.
                if (!resolutions.Contains(resolution))
                {
                    resolutions.Add(resolution);
                }
            }
            // The current back buffer size is added if it is missing, so the selector can start on
            // it.
            Resolution current = new Resolution(Game.GraphicsDevice.PresentationParameters.BackBufferWidth, Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            if (!resolutions.Contains(current))
            {
                resolutions.Add(current);
            }
            Resolution FAVORITE = new Resolution(1280, 720);
            if (!resolutions.Contains(FAVORITE))
            {
                resolutions.Add(FAVORITE);
            }
            // Ordering by area puts 1280x720 (921600 pixels) before 1280x1024 (1310720 pixels).
            // List.Sort is not stable, so sizes with equal area keep no set order.
            resolutions.Sort(delegate(Resolution a, Resolution b)
            {
                return (a.Width * a.Height).CompareTo(b.Width * b.Height);
            });
            // This looks up the local back buffer size, not the field, and does so after sorting,
            // so the start index matches the final order.
            this.current = resolutions.IndexOf(current);

            UpdateText();

            counter = 0;
            changesound = Game.LoadSound(CHANGE_SOUND);
            cantChangeSound = Game.LoadSound(CANT_CHANGE_SOUND);
        }

        /// <summary>
        /// Updates the text to reflect the required resolution.
        /// </summary>
        public void UpdateText()
        {
                text = resolutions[current].Width + "x" + resolutions[current].Height;
        // The width covers text.Length + 4 character cells with a gap between each adjacent pair
        // (text.Length + 3 gaps). The cells hold the < at cell 0, the label from cell 2, and the >
        // at cell text.Length + 3, as Draw places them.
        Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, TextRenderer.CHARACTER_WIDTH * (text.Length + 4) + TextRenderer.INTER_CHARACTER_WIDTH * (text.Length + 3), TextRenderer.CHARACTER_HEIGHT);
        }

        public Resolution SelectedResolution
        {
            get
            {
                return resolutions[current];
            }
        }

        public override void Update(ControlState state)
        {
            counter = Math.Max(counter - 1, 0);
            // A direction counts only when the item is selected and the direction is more
            // horizontal than vertical.
            if (counter == 0 && state.MenuDirection.X != 0 && Selected && Math.Abs(state.MenuDirection.X) > Math.Abs(state.MenuDirection.Y) && Selected)
            {
                if (state.MenuDirection.X > 0 && current < resolutions.Count - 1)
                {
                    current++;
                    Game.PlaySound(changesound);
                    UpdateText();
                    Game.SaveState.Resolution = resolutions[current];
                }
                else if (state.MenuDirection.X < 0 && current > 0)
                {
                    current--;
                    Game.PlaySound(changesound);
                    UpdateText();
                    Game.SaveState.Resolution = resolutions[current];
                }
                else
                {
                    Game.PlaySound(cantChangeSound);
                }
                // This is set after a refused step too, so holding against an end beeps only once
                // per PERIOD.
                counter = PERIOD;
            }
            else if (state.MenuDirection.X == 0)
            {
                // Releasing the direction resets the delay, so the next press acts at once.
                counter = 0;
            }
            //It's unsatisfying to only click on the <.  Let's clicking anywhere in the general vicinity of the <
            //be a click.
            BoundingRectangle leftBoundsRectangle = new BoundingRectangle(Bounds.Min.X - TextRenderer.INTER_CHARACTER_WIDTH, Bounds.Min.Y - 1, TextRenderer.CHARACTER_WIDTH + 2 * TextRenderer.INTER_CHARACTER_WIDTH, TextRenderer.CHARACTER_HEIGHT + 2);
            // The left zone is the < cell widened by one gap on each side and by one unit above
            // and below. A keyboard step and a click can both act in the same update.
            if (Selected && Game.SaveState.UseMouse && state.MouseFocus && state.MousePressed && leftBoundsRectangle.Contains(state.MousePosition))
            {
                if (current > 0)
                {
                    current--;
                    Game.PlaySound(changesound);
                    UpdateText();
                    Game.SaveState.Resolution = resolutions[current];
                }
                else
                {
                    Game.PlaySound(cantChangeSound);
                }
            }
            // The right zone starts one cell plus one gap before the right edge of Bounds. It
            // covers the > cell with a gap of slack on each side and reaches one gap past Bounds.
            BoundingRectangle rightBoundsRectangle = new BoundingRectangle(Bounds.Max.X -(TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH), Bounds.Min.Y - 1, TextRenderer.CHARACTER_WIDTH + 2 * TextRenderer.INTER_CHARACTER_WIDTH, TextRenderer.CHARACTER_HEIGHT + 2);
            if (Selected && Game.SaveState.UseMouse && state.MouseFocus && state.MousePressed && rightBoundsRectangle.Contains(state.MousePosition))
            {
                if (current < resolutions.Count - 1)
                {
                    current++;
                    Game.PlaySound(changesound);
                    UpdateText();
                    Game.SaveState.Resolution = resolutions[current];
                }
                else
                {
                    Game.PlaySound(cantChangeSound);
                }
            }

        }

        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            // Each arrow is gray when no step is possible in its direction.
            Game.TextRenderer.Draw(spriteBatch, Bounds.Min,
                (current > 0) ? Color.White : Color.Gray, "<");
            Game.TextRenderer.Draw(spriteBatch, Bounds.Min + new Vector2((TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * 2, 0),
                Color.White, text);
            Game.TextRenderer.Draw(spriteBatch, Bounds.Min + new Vector2((TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * (text.Length + 3), 0),
                (current < resolutions.Count - 1) ? Color.White : Color.Gray, ">");
        }
    }
}
