/*
 * Runs a plains level through a buffalo herd with three powerups and slow scrolling, lasting a
 * fixed thirty seconds. CheckForWin ticks a countdown. At zero, it advances the party's day by 1
 * to 10 and moves on, by coin flip, to an angry-buffalo scene or a huge-herd scene behind a
 * message headed with the new day.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
    public class LargeBuffaloHerdPlainsScene : WagonScene {

        public const string TRANSITION_MESSAGE_A = "Some angry buffalo charged the wagon.";
        public const string TRANSITION_MESSAGE_B = "The number of buffalo was absurd.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended there as the buffalo " +
                                                "trampled over the remains of their wagon.";

        public const float BUFFALO_P = 0.2f;
        /// <summary>
        /// Multiplied by TICKS_PER_SECOND in the constructor to give the countdown in ticks.
        /// </summary>
        public const int TIME = 30; // Seconds
        public const int MAX_DAYS = 10;

        private int counter;

        public LargeBuffaloHerdPlainsScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty) {

            // Create the backdrop
            Backdrop = new PlainsBackdrop(this);

            // Create the player
            PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X*2/3f)+(PlayArea.Max.X*1/3f),
                                                     (PlayArea.Min.Y*1/2f)+(PlayArea.Max.Y*1/2f)));

            // Create the components
            Components.Add(new BuffaloHerd(this, BUFFALO_P));
            Components.Add(new Powerups(this, 3));

            // Create the initial scrolling velocity
            ScrollingVelocity = new Vector2(-0.5f, 0f);

            // 60 updates per second
            counter = TIME * Game.TICKS_PER_SECOND;

        }

        public override void GameOver() {

            // Move to the game over screen with a message
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));

        }

        public override void CheckForWin() {

            // Move to the next level
            counter = Math.Max(counter-1, 0);
            if (counter == 0) {
                // Random.Next(MAX_DAYS) gives 0 to 9, so the day advances by 1 to 10. For example,
                // a roll of 3 on day 12 gives day 16.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS)+1;
                // The day heading sits on its own line above the transition text.
                string message = "Day "+EmigrantParty.Day+"\n ";
                if (Game.Random.Next(2) == 1) {
                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, message, new AngryBuffaloPlainsScene(Game, EmigrantParty));
                } else {
                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, message, new HugeBuffaloHerdPlainsScene(Game, EmigrantParty));
                }
            }

        }

    }
}
