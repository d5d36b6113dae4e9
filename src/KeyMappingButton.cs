/*
 * A menu button that shows one action's key binding and, once pressed, captures the next single
 * valid key press as the new binding. While remapping, the text flickers between white and red and
 * the normal button logic is skipped. The owner can read Remapping and Key to see when capture has
 * finished and which key was chosen. The display text comes from finding the key in VALID_KEYS and
 * taking the string at the same index in KEY_STRINGS.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class KeyMappingButton : TextButton
    {
        public const string CONFLICT_MESSAGE = "You've mapped more than one action to the same button.  That might make it hard to play the game.";

        /// <summary>
        /// Keys accepted as bindings. KEY_STRINGS must stay index-aligned with this array, and both
        /// hold 77 entries, so adding or reordering a key here needs the matching label at the same
        /// position there.
        /// </summary>
        public static readonly Keys[] VALID_KEYS = { 
                     Keys.A,Keys.B,Keys.C,Keys.CapsLock, Keys.D,Keys.D0,
                     Keys.D1,Keys.D2,Keys.D3,Keys.D4,Keys.D5,
                     Keys.D6,Keys.D7,Keys.D8,Keys.D9,Keys.Decimal,
                     Keys.Divide,Keys.Down,Keys.E,Keys.Enter,Keys.F,
                     Keys.G,Keys.H,Keys.I,Keys.J,Keys.K,
                     Keys.L,Keys.Left,Keys.LeftAlt,Keys.LeftControl,Keys.LeftShift,
                     Keys.M,Keys.Multiply,Keys.N,Keys.NumPad0,Keys.NumPad1,
                     Keys.NumPad2,Keys.NumPad3,Keys.NumPad4,Keys.NumPad5,Keys.NumPad6,
                     Keys.NumPad7,Keys.NumPad8,Keys.NumPad9,Keys.O,Keys.P,
                     Keys.Q,Keys.R,Keys.Right,Keys.RightAlt,Keys.RightControl,Keys.RightShift,
                     Keys.S,Keys.Space,Keys.Subtract,Keys.Add,Keys.T,
                     Keys.Tab,Keys.U,Keys.Up,Keys.V,Keys.W,
                     Keys.X,Keys.Y,Keys.Z,Keys.OemBackslash,Keys.OemCloseBrackets,
                     Keys.OemComma,Keys.OemMinus,Keys.OemOpenBrackets,Keys.OemPeriod,Keys.OemPipe,
                     Keys.OemPlus,Keys.OemQuestion,Keys.OemQuotes,Keys.OemSemicolon,Keys.OemTilde};

        /// <summary>
        /// Display labels, one for each entry of VALID_KEYS at the same index; e.g.
        /// Keys.LeftControl sits at index 29 in both arrays and shows as LCTRL.
        /// </summary>
        public static readonly string[] KEY_STRINGS = { "A", "B", "C", "CAPSLOCK", "D", "0", "1", 
                                                          "2", "3", "4", "5", "6", "7", "8", "9",
                                                          "DECIMAL", "DIVIDE", "DOWN", "E", "ENTER",  
                                                          "F", "G","H", "I", "J", "K", "L", "LEFT", 
                                                          "LALT", "LCTRL", "LSHIFT", "M", "MULITPLY",
                                                          "N", "NUMPAD0", "NUMPAD1", "NUMPAD2", 
                                                          "NUMPAD3", "NUMPAD4","NUMPAD5","NUMPAD6",
                                                          "NUMPAD7", "NUMPAD8","NUMPAD9","O","P",
                                                          "Q","R","RIGHT","RALT","RCTRL","RSHIFT",
                                                          "S","SPACE","MINUS", "PLUS","T","TAB",
                                                          "U", "UP", "V", "W","X","Y","Z","\\",
                                                          "]", ",", "-", "[", ".", "\\", "=", "/",
                                                          "'", ";", "`" };

        public const int FLICKER_PERIOD = 15; //change color every X updates

        public const string SUCCESS_SOUND = "Sounds/beepbeepdown";
        public const string ERROR_SOUND = "Sounds/beepbeeplow";

        string action;
        Keys key;
        bool remapping = false;
        int counter = 0; //flicker when remapping
        SoundEffect succesSound;
        SoundEffect errorSound;

        public KeyMappingButton(Game game, Vector2 position, 
                                string action, Keys key) : base(game,position, "")
        {

            this.action = action;
            this.key = key;

            succesSound = Game.LoadSound(SUCCESS_SOUND);
            errorSound = Game.LoadSound(ERROR_SOUND);
            
            // The base button is built with empty text, so the label is filled in here and the
            // bounds are recomputed afterwards.
            UpdateText();
            UpdateBounds();            
        }

        public bool Remapping
        {
            get { return remapping; }
            set { remapping = value; }
        }

        public Keys Key
        {
            get { return key; }
        }

        public void UpdateText()
        {
            // IndexOf gives -1 for a key not in VALID_KEYS, and the label then falls back to the
            // enum name, e.g. Keys.F1 shows as F1. The length check also guards against the label
            // table being shorter than VALID_KEYS.
            int index = Array.IndexOf(VALID_KEYS, key);

            if (index < 0 || index >= KEY_STRINGS.Length)
                Message = action + ": " + key.ToString();
            else
                Message = action + ": "  + KEY_STRINGS[index];
        }

        public override void Update(ControlState state)
        {
            if (!remapping)
            {
                // Normal button handling runs only outside remap mode. A press sets remapping
                // here, and key capture starts on the following update.
                base.Update(state);

                if (ButtonPressed)
                    remapping = true;
            }
            else
            {
                // counter starts at 0, so the first remap update flips the colour at once; after
                // that it flips every FLICKER_PERIOD (15) updates.
                counter--;

                if (counter <= 0)
                {
                    counter = FLICKER_PERIOD;
                    TextColor = TextColor == Color.White ? Color.Red : Color.White;
                }

                // Cleared on every remap update, so code polling ButtonPressed sees no press while
                // a key is awaited.
                ButtonPressed = false;

                List<Keys> pressed = state.GetPressedKeys();

                //if more than one button pressed, cry wolf and return
                if (pressed.Count > 1)
                {
                    // The error sound plays on each update while more than one key is held, and
                    // remapping continues.
                    Game.PlaySound(errorSound);
                }
                else if (pressed.Count == 1)
                {
                    // With exactly one key held, it is accepted only if it is listed in
                    // VALID_KEYS; otherwise the error sound plays and capture continues. With no
                    // keys held none of these branches run, so the button keeps waiting.
                    Keys p = pressed[0];

                    if (VALID_KEYS.Contains(p))
                    {
                        key = p;
                        Game.PlaySound(succesSound);
                        remapping = false;
                        // The colour is reset because the flicker may have left it red. The text
                        // and bounds are then rebuilt for the new key label.
                        TextColor = Color.White;
                        UpdateText();
                        UpdateBounds();
                    }
                    else
                    {
                        Game.PlaySound(errorSound);
                    }
                }
            }
        }
    }
}
