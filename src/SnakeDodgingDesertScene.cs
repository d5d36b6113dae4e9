/*
 * Runs a timed desert wagon stage in which the player dodges randomly spawning snakes, with
 * powerups available. When the timer ends, the party's day count always advances by 1 to 10 days.
 * A coin flip then picks a scorpion stage or a vulture stage, each reached through a message
 * screen headed with the new day. Losing shows a game-over message.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class SnakeDodgingDesertScene : WagonScene
    {
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The desert sands slowly swallowed the remains of their wagon.";
        public const string TRANSITION_MESSAGE_A = "The man-eating giant scorpions were even more deadly.";
        public const string TRANSITION_MESSAGE_B = "The hungry vultures made things worse.";

        /// <summary>
        /// Per-update snake spawn probability.
        /// </summary>
        public const double SNAKE_P = 0.02;
        /// <summary>
        /// Stage length in seconds, multiplied by ticks per second for the countdown.
        /// </summary>
        public const int TIME = 15;
        public const int MAX_DAYS = 10;
        
        /// <summary>
        /// Ticks remaining in the stage; it is clamped at zero, so it never goes negative.
        /// </summary>
        private int counter;

        public SnakeDodgingDesertScene(Game game, EmigrantParty emigrantParty) :
            base(game, emigrantParty)
        {
            Backdrop = new DesertBackdrop(this);

            // Starts the player a third of the way across the play area from the left, at mid
            // height.
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            Components.Add(new Snakes(this, SNAKE_P));
            Components.Add(new Powerups(this, 3));

            ScrollingVelocity = new Vector2(-1.0f, 0.0f);
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = 
                new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            counter = System.Math.Max(counter - 1, 0);
            if (counter == 0)
            {                
                // Unlike the scorpion stage, the day advances before the branch, so both outcomes
                // show the new day. Next(10) + 1 gives 1 to 10 days.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                // The day line and a spacing line come before whichever message is appended.
                string message = "Day " + EmigrantParty.Day + "\n ";

                if (Game.Random.Next(2) == 1)
                {
                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);

                    SwitchTo =
                        new MessageScreen(Game, message, new ScorpionAttackDesertScene(Game, EmigrantParty));
                }
                else
                {
                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);

                    SwitchTo =
                        new MessageScreen(Game, message, new VultureAttackDesertScene(Game, EmigrantParty));
                }
            }
        }
    }
}
