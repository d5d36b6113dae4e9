/*
 * Shows the conversation text speed as a label between < and > and lets the player step it between
 * SaveState.MIN_TEXT_SPEED and MAX_TEXT_SPEED. The value lives only in Game.SaveState.TextSpeed,
 * which this item changes directly. The label and bounds are rebuilt from it after each change. A
 * held horizontal menu direction steps once per PERIOD ticks, and a click near either arrow steps
 * once. A low beep plays at the limits.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    /// <summary>
    /// A menu item that lets the player select the speed of the text during conversations.
    /// </summary>
    public class TextSpeedSelector : MenuItem
    {
        public const int PERIOD = Game.TICKS_PER_SECOND / 4;
        public const string CHANGE_SOUND = "Sounds/beep";
        public const string CANT_CHANGE_SOUND = "Sounds/beepbeeplow";

        /// <summary>
        /// Indexed by TextSpeed - MIN_TEXT_SPEED, so entry 0 is the label for MIN_TEXT_SPEED.
        /// </summary>
        public static readonly string[] LABELS = new string[] { "Slow", "Medium", "Fast", "Faster" };

        private SoundEffect changesound;
        private SoundEffect cantChangeSound;

        private int counter;
        private string text;

        public TextSpeedSelector(Game game, Vector2 position)
            : base(game, new BoundingRectangle(position.X, position.Y, 0, 0))
        {
            UpdateText();
            counter = 0;
            changesound = Game.LoadSound(CHANGE_SOUND);
            cantChangeSound = Game.LoadSound(CANT_CHANGE_SOUND);
        }

        /// <summary>
        /// Updates the text to reflect the required text.
        /// </summary>
        public void UpdateText()
        {
            text = "Text Speed: <";
            // For example, a TextSpeed of MIN_TEXT_SPEED + 1 gives "Text Speed: <Medium>".
            text += LABELS[Game.SaveState.TextSpeed - SaveState.MIN_TEXT_SPEED];
            text += ">";
            // The width is text.Length cells with a gap between each adjacent pair. "Text Speed:
            // <Medium>" has 20 characters, so 20 cells and 19 gaps.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, TextRenderer.CHARACTER_WIDTH * text.Length + TextRenderer.INTER_CHARACTER_WIDTH * (text.Length - 1), TextRenderer.CHARACTER_HEIGHT);
        }

        public override void Update(ControlState state)
        {
            counter = Math.Max(counter - 1, 0);
            // A direction counts only when the item is selected and the direction is more
            // horizontal than vertical. After that, a held direction acts at most once per PERIOD.
            if (counter == 0 && state.MenuDirection.X != 0 && Selected && Math.Abs(state.MenuDirection.X) > Math.Abs(state.MenuDirection.Y) && Selected)
            {
                if (state.MenuDirection.X > 0 && Game.SaveState.TextSpeed < SaveState.MAX_TEXT_SPEED)
                {
                    Game.SaveState.TextSpeed++;
                    Game.PlaySound(changesound);
                    UpdateText();
                }
                else if (state.MenuDirection.X < 0 && Game.SaveState.TextSpeed > SaveState.MIN_TEXT_SPEED)
                {
                    Game.SaveState.TextSpeed--;
                    Game.PlaySound(changesound);
                    UpdateText();
                }
                else
                {
                    Game.PlaySound(cantChangeSound);
                }
                // This is set after a refused step too, so holding at a limit beeps only once per
                // PERIOD.
                counter = PERIOD;
            }
            else if (state.MenuDirection.X == 0)
            {
                counter = 0;
            }
            //It's unsatisfying to only click on the <.  Let's clicking anywhere in the general vicinity of the <
            //be a click.
            int left = text.IndexOf('<');
            // The zone starts one gap before the < cell, found by its character index in text. It
            // spans that cell plus a gap on each side and one unit above and below. In "Text
            // Speed: <Medium>" the < is at index 12.
            BoundingRectangle leftBoundsRectangle = new BoundingRectangle(Bounds.Min.X + left * (TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) - TextRenderer.INTER_CHARACTER_WIDTH, Bounds.Min.Y - 1, TextRenderer.CHARACTER_WIDTH + 2 * TextRenderer.INTER_CHARACTER_WIDTH, TextRenderer.CHARACTER_HEIGHT + 2);
            if (Selected && Game.SaveState.UseMouse && state.MouseFocus && state.MousePressed && leftBoundsRectangle.Contains(state.MousePosition))
            {
                if (Game.SaveState.TextSpeed > SaveState.MIN_TEXT_SPEED)
                {
                    Game.SaveState.TextSpeed--;
                    Game.PlaySound(changesound);
                    UpdateText();
                }
                else
                {
                    Game.PlaySound(cantChangeSound);
                }
            }
            // The > index depends on the label's length, so it is read after any step the left
            // click just made.
            int right = text.IndexOf('>');
            BoundingRectangle rightBoundsRectangle = new BoundingRectangle(Bounds.Min.X + right * (TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) - TextRenderer.INTER_CHARACTER_WIDTH, Bounds.Min.Y - 1, TextRenderer.CHARACTER_WIDTH + 2 * TextRenderer.INTER_CHARACTER_WIDTH, TextRenderer.CHARACTER_HEIGHT + 2);
            if (Selected && Game.SaveState.UseMouse && state.MouseFocus && state.MousePressed && rightBoundsRectangle.Contains(state.MousePosition))
            {
                if (Game.SaveState.TextSpeed < SaveState.MAX_TEXT_SPEED)
                {
                    Game.SaveState.TextSpeed++;
                    Game.PlaySound(changesound);
                    UpdateText();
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
            //Fudge this a bit because we only want to gray out the arrow if the change text speed wouldn't do anything.
            int left = text.IndexOf('<');
            // Each piece is placed at its character index times one cell plus one gap, the same
            // layout UpdateText measured, so the pieces line up as one string.
            Game.TextRenderer.Draw(spriteBatch, Bounds.Min, Color.White, text.Substring(0, left));
            Game.TextRenderer.Draw(spriteBatch, Bounds.Min + new Vector2((TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * left, 0),
                Game.SaveState.TextSpeed > SaveState.MIN_TEXT_SPEED ? Color.White : Color.Gray, "<");
            int right = text.IndexOf(">");
            Game.TextRenderer.Draw(spriteBatch, Bounds.Min + new Vector2((TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * (left + 1), 0),
                Color.White, text.Substring(left + 1, right - (left + 1)));
            Game.TextRenderer.Draw(spriteBatch, Bounds.Min + new Vector2((TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * right, 0),
                Game.SaveState.TextSpeed < SaveState.MAX_TEXT_SPEED ? Color.White : Color.Gray, ">");
        }
    }
}
