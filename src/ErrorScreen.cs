/*
 * Shows an unhandled exception's text on screen with simple word wrapping, and exits the game once
 * the menu accept input is pressed. The message is built once in the constructor. Draw re-wraps it
 * every frame, starting from the top-left of the title-safe area.
 */
using System;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class ErrorScreen : Scene
    {
        private string message;

        private float scale = 0.25f;
        
        public ErrorScreen(Game game, Exception e) : base(game) 
        {            
            message = "There was an unhandled error.  Sorry!\n Please email support at studio.example with the following information.\n ";           
            // Exception.ToString adds the exception type, its message and the stack trace.
            message += e.ToString();
        }

        public override void Update(ControlState state)
        {                        
            if (state.MenuAcceptPressed)
            {
                Thread.Sleep(1000);                
                Game.Exit();
            }                   
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Vector2 cursor = Game.TitleSafeArea.Min; 

            foreach (string s in message.Split(' '))
            {
                // Wraps before drawing any word whose estimated width, its character count times
                // one scaled character cell, would pass the right edge of the title-safe area.
                if (cursor.X + s.Length * (TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * scale > Game.TitleSafeArea.Max.X)
                {
                    cursor.X = Game.TitleSafeArea.X;
                    cursor.Y = cursor.Y + (TextRenderer.CHARACTER_HEIGHT + 1) * scale;
                }
                Game.TextRenderer.Draw(spriteBatch, cursor, Color.White, s, scale);

                // Splitting on spaces leaves a trailing \n attached to its word; such a word
                // starts a new line with double spacing, instead of advancing past the word plus
                // one space.
                if (s.EndsWith("\n"))
                {
                    cursor.X = Game.TitleSafeArea.X;
                    cursor.Y = cursor.Y + (TextRenderer.CHARACTER_HEIGHT + 1) * 2 * scale;
                }
                else
                {
                    cursor.X = cursor.X + (s.Length + 1) * (TextRenderer.CHARACTER_WIDTH + TextRenderer.INTER_CHARACTER_WIDTH) * scale; 
                }
            }
        }
    }
}
