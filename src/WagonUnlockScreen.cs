/*
 * Shows a newly unlocked wagon type for TIME seconds and records its name in the save state's
 * unlocked list. It then moves on through a SaveScreen to the scene that follows. The constructor
 * lays out a heading, the wagon's button in the centre and its name at the bottom. Update plays
 * the voice clip once, records the unlock and runs the countdown. Draw layers the heading, a gray
 * panel, the button and the name.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    /// <summary>
    /// Screen for unlocking a wagon type
    /// 
    /// Once the player has played the game once this will allow the player to
    /// keep collecting new wagon types.
    /// </summary>
    public class WagonUnlockScreen : Scene
    {
        public const int BUFFER = 4;
        public const string SOUND = "Sounds/wagonunlockedvoice";
        public const int TIME = 4;

        private TextBox topMessage;
        private TextBox bottomMessage;
        private WagonType type;
        private WagonTypeButton button;
        private Scene next;
        private SoundEffect sound;

        private int counter;

        /// <summary>
        /// Constructs a new wagon unlock screen
        /// </summary>
        /// <param name="game">Game</param>
        /// <param name="type">Gotten wagon type</param>
        /// <param name="next">Next thing</param>
        public WagonUnlockScreen(Game game, WagonType type, Scene next) :
            base(game)
        {
            this.next = next;
            this.type = type;
            // An already unlocked type sends the player straight on to next, though the rest of
            // the screen is still built.
            if (game.SaveState.UnlockedWagons.Contains(type.Name))
            {// avoids duplicates without a complex merge strategy
                SwitchTo = next;
            }
            // The heading box sits BUFFER pixels inside the title-safe area, spans its width minus
            // both buffers and is two text lines plus one pixel tall.
            this.topMessage = new TextBox(Game,
                new BoundingRectangle(Game.TitleSafeArea.X + BUFFER, Game.TitleSafeArea.Y + BUFFER,
                Game.TitleSafeArea.Width - BUFFER * 2, TextRenderer.CHARACTER_HEIGHT * 2 + 1), 
                "You unlocked...");
            // The name box is one text line tall and placed BUFFER pixels above the title-safe
            // area's bottom edge.
            this.bottomMessage = new TextBox(Game, 
                new BoundingRectangle(Game.TitleSafeArea.X + BUFFER,
                    Game.TitleSafeArea.Max.Y - TextRenderer.CHARACTER_HEIGHT - BUFFER,
                    Game.TitleSafeArea.Width - BUFFER * 2,
                    TextRenderer.CHARACTER_HEIGHT), type.Name);
            this.button = new WagonTypeButton(Game, Vector2.Zero, type);
            this.button.MoveCenterTo(Game.TitleSafeArea.Center);
            counter = TIME * Game.TICKS_PER_SECOND;
            // The clip is loaded here and held until the first Update plays it.
            sound = Game.LoadSound(SOUND);
        }

        public override void Update(ControlState state)
        {
            // Clearing the field after playing keeps the clip from repeating on later updates.
            if (sound != null)
            {
                Game.PlaySound(sound);
                sound = null;
            }
            // The name is added only when absent, so the unlock is recorded at most once.
            if (!Game.SaveState.UnlockedWagons.Contains(type.Name))
            {// avoids duplicates without a complex merge strategy
                Game.SaveState.UnlockedWagons.Add(type.Name);
                button.Update(state);
            }
            // After TIME * TICKS_PER_SECOND updates the counter stays at zero, and the switch goes
            // through a SaveScreen that is given both this screen and next.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                SwitchTo = new SaveScreen(this, next);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            topMessage.Draw(spriteBatch);
            // The gray panel covers the middle third of the title-safe area. With a 600 by 300
            // area at the origin it starts at (100, 100) and is 400 by 100.
            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle(
                (int)Math.Round(Game.TitleSafeArea.X + Game.TitleSafeArea.Width / 6.0f),
                (int)Math.Round(Game.TitleSafeArea.Y + Game.TitleSafeArea.Height / 3.0f),
                (int)Math.Round(Game.TitleSafeArea.Width * 2.0f / 3.0f),
                (int)Math.Round(Game.TitleSafeArea.Height/ 3.0f)), Color.Gray);
            button.Draw(spriteBatch);
            bottomMessage.Draw(spriteBatch);
        }

    }
}
