/*
 * Plays a short scripted desert wagon scene that ends by sending the party back to the desert's
 * start. The wagon is placed two-thirds of the way across, and the scene scrolls one unit per tick
 * along X. CheckForWin counts down LENGTH seconds, then adds days and switches to IntroDesertScene
 * with a message.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class BackwardsDesertScene : WagonScene
    {
        public const int LENGTH = 3;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there lost in the desert.";
        public const string TRANSITION_MESSAGE = "They ended up at the start of the desert.";
        public const int MAX_DAYS = 10;

        private int countDown;

        public BackwardsDesertScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new DesertBackdrop(this);

            PlayerCharacter = new BackwardsWagon(this, Vector2.Zero);
            // This is a weighted blend of the bounds: with Min.X 0 and Max.X 300 the X is 0 + 200
            // = 200, and Y is the vertical midpoint.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 1.0f / 3.0f + PlayArea.Max.X * 2.0f / 3.0f, PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            ScrollingVelocity = new Vector2(1, 0);

            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Math.Max keeps the count from going below zero.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                // Next(MAX_DAYS) returns 0 to 9, so 1 to 10 days pass.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new IntroDesertScene(Game, EmigrantParty));
            }
        }
    }
}
