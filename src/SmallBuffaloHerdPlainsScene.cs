/*
 * A timed plains stage where a buffalo herd charges while the scene scrolls left. CheckForWin
 * works as the stage clock, counting down a tick counter set in the constructor. When the counter
 * reaches zero, the party's day count advances and the game moves through a message screen to one
 * of two buffalo scenes.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class SmallBuffaloHerdPlainsScene : WagonScene
    {
        public const string TRANSITION_MESSAGE_A = "Buffalo buffalo Buffalo buffalo buffalo buffalo Buffalo buffalo.";
        public const string TRANSITION_MESSAGE_B = "Some angry buffalo charged the wagon.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended there as the buffalo"
            + " played with the wreckage that was once a wagon.";
        
        public const float BUFFALO_P = .1f;
        public const int MAX_DAYS = 10;
        public const int TIME = 15;

        private int counter;

        public SmallBuffaloHerdPlainsScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new PlainsBackdrop(this);
            // Places the player one third of the way across and halfway down. For a play area from
            // X 0 to 150, the center goes to X 50.
            PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X * 2 / 3) + (PlayArea.Max.X * 1 / 3),
                (PlayArea.Min.Y * 1 / 2) + (PlayArea.Max.Y * 1 / 2)));
            Components.Add(new BuffaloHerd(this, BUFFALO_P));
            Components.Add(new Powerups(this, 3));

            ScrollingVelocity = new Vector2(-1, 0);

            // Stage length in ticks: 15 seconds times TICKS_PER_SECOND.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // Next(10) + 1 advances the day by 1 to 10.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + EmigrantParty.Day + "\n ";
                // Even odds between the large herd scene and the angry buffalo scene, each with
                // its own transition text.
                if (Game.Random.Next(2) == 1)
                {
                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, message, new LargeBuffaloHerdPlainsScene(Game, EmigrantParty));
                }
                else
                {
                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, message, new AngryBuffaloPlainsScene(Game, EmigrantParty));
                }
            }
        }
    }
}
