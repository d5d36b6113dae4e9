/*
 * All of the work is in the constructor, which advances the party's day by 1 to MAX_DAYS. It then
 * switches straight to a message screen showing the day and the snake message, followed by
 * SnakeDodgingDesertScene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class AfterBarterDesertTransitionScene : Scene
    {
        public const string TRANSITION_MESSAGE = "They avoided venomous snakes.";
        public const int MAX_DAYS = 10;

        public AfterBarterDesertTransitionScene(Game game,
            EmigrantParty party) : base(game)
        {
            party.Day += Game.Random.Next(MAX_DAYS) + 1;
            // The "\n " suffix makes the day number a word ending in a newline, which TextBox.Draw
            // turns into a line break.
            string message = "Day " + party.Day + "\n ";
            message += party.FormatMessage(TRANSITION_MESSAGE);
            SwitchTo = new MessageScreen(Game, message,
                new SnakeDodgingDesertScene(Game, party));
        }

    }
}
