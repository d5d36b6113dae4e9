/*
 * Runs a three-second orbital wagon stage that adds no spawners of its own. When CheckForWin's
 * countdown ends, it moves the party's day forward by a random amount. It then shows a dated
 * message before the meteoroid stage. GameOver ends the game with a fixed message.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace WagonAdventure
{
    public class IntroLowEarthOrbitScene : WagonScene
    {
        public const int LENGTH = 3;

        public const string TRANSITION_MESSAGE = "They passed through a meteor shower";

        public const string GAME_OVER_MESSAGE = "The party's journey ended there in the cold expanse of space.";

        /// <summary>
        /// Upper bound on the random day jump: 1 to MAX_DAYS days are added.
        /// </summary>
        public const int MAX_DAYS = 10;

        private int countDown;

        public IntroLowEarthOrbitScene(Game game, EmigrantParty emigrantParty)
            :base(game, emigrantParty)
        {
            Backdrop = new LowEarthOrbitBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f, PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            ScrollingVelocity = new Vector2(-0.25f, 0.0f);
            // Three seconds of ticks.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                // Next(MAX_DAYS) + 1 gives 1 to 10. A draw of 9, for example, adds ten days.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                // The message starts with the new day number and a newline, followed by the
                // party-formatted meteor text.
                string message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                SwitchTo = new MessageScreen(Game, message, new MeteoroidLowEarthOrbitScene(Game, EmigrantParty));
            }
        }
    }
}
