/*
 * A screen for naming one party member, drawn over an idle desert scene. Letters come from a grid
 * of A to Z buttons or from the keyboard and are appended up to twelve characters. The Backspace
 * button or the Back key removes the last letter. OK or Enter stores the name in the party and
 * switches to the gender screen for the same member, and Draw shows the name with a blinking
 * cursor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class NameEditingScreen : Scene
    {
        public const string LOW_SOUND = "Sounds/beepbeeplow";
        public const string UP_SOUND = "Sounds/beepbeepup";
        public const string DOWN_SOUND = "Sounds/beepbeepdown";
        public const int BUFFER = 4;
        /// <summary>
        /// The cursor is shown for this many ticks, then hidden for the same number.
        /// </summary>
        public const int CURSOR_PERIOD = 15;
        public const int MAX_LENGTH = 12;

        private EmigrantParty party;
        /// <summary>
        /// Index into party.PartyMembers; 1 and 2 read as second and third, and any other value as
        /// first.
        /// </summary>
        private int characterNum;
        private TextBox topMessage;
        private string name;

        private GridSelectionMenu menu;
        private List<TextButton> characterButtons;

        private TextButton okButton;
        private TextButton backspaceButton;

        private int cursorCounter;

        private ActionScene backdropScene;

        private SoundEffect lowSound;
        private SoundEffect upSound;
        private SoundEffect downSound;

        public NameEditingScreen(Game game, EmigrantParty party, int characterNum)
            : base(game)
        {
            this.party = party;
            this.characterNum = characterNum;

            // Backdrop with a random party; it is advanced each Update but never receives player
            // input.
            backdropScene = new IntroDesertScene(Game, EmigrantParty.Random(game));

            string characterInQuestion = "first";
            if (characterNum == 1)
            {
                characterInQuestion = "second";
            }
            else if (characterNum == 2)
            {
                characterInQuestion = "third";
            }
            topMessage = new TextBox(Game, new BoundingRectangle(
                Game.TitleSafeArea.X + BUFFER, Game.TitleSafeArea.Y + BUFFER, Game.TitleSafeArea.Width - 2 * BUFFER, Game.TitleSafeArea.Height / 4 - BUFFER
                ), "The " + characterInQuestion + " party member was...");

            name = party.PartyMembers[characterNum].Name;

            menu = new GridSelectionMenu(Game, new BoundingRectangle(
                Game.TitleSafeArea.Min.X + BUFFER, Game.TitleSafeArea.Min.Y + Game.TitleSafeArea.Height / 2, Game.TitleSafeArea.Width - 2 * BUFFER, Game.TitleSafeArea.Height / 2 - BUFFER
            ));

            characterButtons = new List<TextButton>();

            List<MenuItem> currentRow = new List<MenuItem>();
            for (char c = 'A'; c <= 'N'; c++)
            {
                TextButton b = new TextButton(Game, Vector2.Zero, c + "");
                // Letter buttons make no sound of their own, so Update can choose the up or the
                // low sound depending on whether the name has room.
                b.Sound = null;
                currentRow.Add(b);
                characterButtons.Add(b);
            }
            menu.Items.Add(currentRow);

            currentRow = new List<MenuItem>();
            for (char c = 'O'; c <= 'Z'; c++)
            {
                TextButton b = new TextButton(Game, Vector2.Zero, c + "");
                b.Sound = null;
                currentRow.Add(b);
                characterButtons.Add(b);
            }
            menu.Items.Add(currentRow);

            currentRow = new List<MenuItem>();
            okButton = new TextButton(Game, Vector2.Zero, "OK");
            currentRow.Add(okButton);
            backspaceButton = new TextButton(Game, Vector2.Zero, "Backspace");
            backspaceButton.Sound = null;
            currentRow.Add(backspaceButton);
            menu.Items.Add(currentRow);

            // Selection starts on OK in row 2, so keeping the current name takes one press.
            menu.Selected = true;
            menu.SelectedRow = 2;
            menu.SelectedColumn = 0;

            cursorCounter = 0;

            lowSound = Game.LoadSound(LOW_SOUND);
            downSound = Game.LoadSound(DOWN_SOUND);
            upSound = Game.LoadSound(UP_SOUND);
        }

        public override void Update(ControlState state)
        {
            base.Update(state);
            backdropScene.Update(new ControlState());
            menu.Update(state);

            List<Keys> keys = state.GetPressedKeys();
            foreach (Keys key in keys)
            {
                if (key >= Keys.A && key <= Keys.Z)
                {
                    if (name.Length < MAX_LENGTH)
                    {
                        // Keys.A to Keys.Z are consecutive, so Keys.C gives 'a' + 2 = 'c'. Typed
                        // letters are lowercase, while grid letters are uppercase. Keys are
                        // handled before the OK check, so letters typed in the same frame as Enter
                        // are kept.
                        name += (char)('a' + (key - Keys.A));
                    }
                    else
                    {
                        Game.PlaySound(lowSound);
                    }
                }
            }

            // OK takes precedence: in that frame, letter buttons and backspace are not checked.
            if (okButton.ButtonPressed || keys.Contains(Keys.Enter))
            {
                // Only okButton keeps its Sound, so the up sound is played here only when Enter,
                // not the button, confirmed the name.
                if (!okButton.ButtonPressed)
                {
                    Game.PlaySound(upSound);
                }
                party.PartyMembers[characterNum].Name = name;
                SwitchTo = new GenderEditingScreen(Game, party, characterNum);
            }
            else
            {
                foreach (TextButton b in characterButtons)
                {
                    if (b.ButtonPressed && name.Length < MAX_LENGTH)
                    {
                        name += b.Message;
                        Game.PlaySound(upSound);
                    }
                    else if (b.ButtonPressed)
                    {
                        Game.PlaySound(lowSound);
                    }
                }

                // The down sound plays only for the button, not for the Back key. On an empty
                // name, either one gives the low sound.
                if ((backspaceButton.ButtonPressed || keys.Contains(Keys.Back)) && name.Length != 0)
                {
                    name = name.Substring(0, name.Length - 1);
                    if (backspaceButton.ButtonPressed)
                    {
                        Game.PlaySound(downSound);
                    }
                }
                else if (backspaceButton.ButtonPressed || keys.Contains(Keys.Back))
                {
                    Game.PlaySound(lowSound);
                }
            }

            cursorCounter++;
            // Grey marks a control that would only give the low sound: backspace on an empty name,
            // and letters at twelve characters.
            backspaceButton.TextColor = (name.Length == 0 ? Color.Gray : Color.White);
            Color letterColor = (name.Length >= MAX_LENGTH ? Color.Gray : Color.White);
            foreach (TextButton b in characterButtons)
            {
                b.TextColor = letterColor;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            backdropScene.DrawObjects(spriteBatch);
            // A black box over the whole title safe area, so the backdrop shows only outside it.
            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y, (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);
            topMessage.Draw(spriteBatch);

            float nameWidth = (name.Length + 1) * TextRenderer.CHARACTER_WIDTH; // Plus one for the cursor
            // A gap follows each letter, including the last one before the cursor cell. For "abc"
            // the width is 4 character widths plus 3 gaps, and half of that is taken from the
            // center so the text and cursor are centered together.
            nameWidth += name.Length * TextRenderer.INTER_CHARACTER_WIDTH;
            // The name is centered vertically at three eighths of the safe area's height, between
            // the message in the top quarter and the menu in the bottom half.
            float nameY = Game.TitleSafeArea.Min.Y + 3 * Game.TitleSafeArea.Height / 8;
            nameY -= TextRenderer.CHARACTER_HEIGHT / 2;
            Game.TextRenderer.Draw(spriteBatch, new Vector2(Game.TitleSafeArea.Center.X - nameWidth / 2, nameY), Color.White, name);
            // Integer division makes the cursor visible for ticks 0 to 14, hidden for 15 to 29,
            // and so on.
            if (cursorCounter / CURSOR_PERIOD % 2 == 0)
            {
                // The right edge minus one character width is the cursor cell just after the last
                // letter.
                Vector2 cursorPosition = new Vector2(Game.TitleSafeArea.Center.X + nameWidth / 2 - TextRenderer.CHARACTER_WIDTH, nameY);
                spriteBatch.Draw(Game.SingleWhitePixel, cursorPosition, null, Color.White, 0.0f, Vector2.Zero, new Vector2(TextRenderer.CHARACTER_WIDTH, TextRenderer.CHARACTER_HEIGHT), SpriteEffects.None, 0.0f);
            }
            
            menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
