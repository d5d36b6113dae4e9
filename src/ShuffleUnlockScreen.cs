/*
 * Shows the shuffle-mode unlock notice for TIME seconds, then goes through a save screen to the
 * given next scene. If the save state already has shuffle unlocked, the constructor sets SwitchTo
 * to next so the notice is skipped. Update plays the voice clip once, marks shuffle as unlocked
 * and counts down. Draw renders the top caption and the centred title.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class ShuffleUnlockScreen : Scene
    {
        public const int BUFFER = 4;
        public const string SOUND = "Sounds/shuffleunlockedvoice";
        public const int TIME = 4;

        private TextBox topMessage;
        private TextBox centerMessage;
        private Scene next;
        private SoundEffect sound;
        private int counter;

        public ShuffleUnlockScreen(Game game, Scene next)
            : base(game)
        {
            this.next = next;

            if (game.SaveState.ShuffleUnlocked)
                SwitchTo = next;

            // The top box is inset by BUFFER on each side and is two text lines plus one unit
            // tall.
            this.topMessage = new TextBox(Game, new BoundingRectangle(Game.TitleSafeArea.X + BUFFER, Game.TitleSafeArea.Y + BUFFER, Game.TitleSafeArea.Width - 2 * BUFFER, TextRenderer.CHARACTER_HEIGHT * 2 + 1), "You unlocked...");
            string message = "Shuffle Mode";
            // The width allows one character plus one gap per letter: for the 12 letters of
            // "Shuffle Mode" it is 12 * (CHARACTER_WIDTH + INTER_CHARACTER_WIDTH).
            this.centerMessage = new TextBox(game, new BoundingRectangle(0, 0, TextRenderer.CHARACTER_WIDTH * message.Length + TextRenderer.INTER_CHARACTER_WIDTH * message.Length, TextRenderer.CHARACTER_HEIGHT), message);
            centerMessage.MoveCenterTo(Game.TitleSafeArea.Center);
            counter = TIME * Game.TICKS_PER_SECOND;

            sound = game.LoadSound(SOUND);
        }

        public override void Update(ControlState state)
        {
            if (sound != null)
            {
                Game.PlaySound(sound);
                // Clearing the field makes the clip play on the first Update only.
                sound = null;
            }

            Game.SaveState.ShuffleUnlocked = true;

            // The count is clamped at zero, and the switch is set once it gets there.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // The save screen receives both this screen and next.
                SwitchTo = new SaveScreen(this, next);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            topMessage.Draw(spriteBatch);
            centerMessage.Draw(spriteBatch);
        }
    }
}
