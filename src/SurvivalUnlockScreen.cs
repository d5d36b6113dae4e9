/*
 * A timed screen that announces an unlocked survival mode with three lines of text and a voice
 * clip. If the mode is already in the save state's unlocked list, the constructor points SwitchTo
 * at the next scene straight away. On its first update the screen plays the sound once and records
 * the mode as unlocked. After TIME seconds it hands off to a SaveScreen, which is given this
 * screen and the next scene.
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
    public class SurvivalUnlockScreen: Scene
    {
        /// <summary>
        /// Margin in pixels between the text boxes and the edges of the title-safe area.
        /// </summary>
        public const int BUFFER = 4;

        public const String SOUND = "Sounds/survivalunlockedvoice";
        
        public const int TIME = 5;

        private TextBox topMessage;
        private TextBox centerMessage;
        private TextBox bottomMessage;

        private Scene next;
        /// <summary>
        /// Set to null after the first play, so the clip sounds only once.
        /// </summary>
        private SoundEffect sound;

        /// <summary>
        /// The mode's display name. It is shown in the centre and also serves as the key in the
        /// save state's unlocked list.
        /// </summary>
        private String mode;

        private int counter;

        public SurvivalUnlockScreen(Game game, String mode, Scene next): base(game)
        {
            this.next = next;
            this.mode = mode;

            // if we've already unlocked this, skip the scene
            if(game.SaveState.UnlockedSurvival.Contains(mode)) {
                // The rest of the constructor still runs. Only the scene switch is requested here.
                SwitchTo = next;
            }

            // The top box spans the title-safe width minus a margin on each side. It is two
            // character rows tall plus one pixel.
            topMessage = new TextBox(Game, new BoundingRectangle(Game.TitleSafeArea.X + BUFFER, Game.TitleSafeArea.Y + BUFFER, Game.TitleSafeArea.Width - BUFFER * 2, TextRenderer.CHARACTER_HEIGHT * 2 + 1), "You unlocked...");
            // The width is mode.Length times the character width plus the inter-character gap. For
            // example, an 8-character name with 5-pixel glyphs and 1-pixel gaps is 48 pixels wide.
            centerMessage = new TextBox(Game, new BoundingRectangle(0, 0, TextRenderer.CHARACTER_WIDTH * mode.Length + TextRenderer.INTER_CHARACTER_WIDTH * mode.Length, TextRenderer.CHARACTER_HEIGHT), mode);
            centerMessage.MoveCenterTo(Game.TitleSafeArea.Center);
            // The bottom box sits one character row high, BUFFER pixels above the bottom of the
            // title-safe area.
            bottomMessage = new TextBox(Game, new BoundingRectangle(Game.TitleSafeArea.X + BUFFER, Game.TitleSafeArea.Max.Y - TextRenderer.CHARACTER_HEIGHT - BUFFER, Game.TitleSafeArea.Width - BUFFER * 2, TextRenderer.CHARACTER_HEIGHT), "survival mode.");

            counter = TIME * Game.TICKS_PER_SECOND;
            sound = Game.LoadSound(SOUND);
        }

        public override void Update(ControlState state)
        {
            if (sound != null)
            {
                Game.PlaySound(sound);
                sound = null;
            }

            // The check stops the same mode from being added twice when Update runs on later
            // ticks.
            if (! Game.SaveState.UnlockedSurvival.Contains(mode))
            {
                Game.SaveState.UnlockedSurvival.Add(mode);
            }

            // Counted down once per update and clamped at zero. From then on, every update sets
            // the same switch to the SaveScreen.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                SwitchTo = new SaveScreen(this, next);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            topMessage.Draw(spriteBatch);
            centerMessage.Draw(spriteBatch);
            bottomMessage.Draw(spriteBatch);
        }
    }
}
