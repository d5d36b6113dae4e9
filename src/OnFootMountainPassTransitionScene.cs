/*
 * Does all its work in the constructor. It advances the party's day count by 1 to 10 and builds a
 * "Day N" header. It then picks one of four mountain-pass events with equal odds and sets SwitchTo
 * to a message screen leading into the matching scene. The updated day stays on the shared party
 * object for later scenes.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class OnFootMountainPassTransitionScene : Scene
    {
        public const int MAX_DAYS = 10;

        public const string TRANSITION_MESSAGE_A = "An avalanche started.";

        public const string TRANSITION_MESSAGE_B = "A snow storm began.";

        public const string TRANSITION_MESSAGE_C = "The mountain pass was cold, so at night they drank to stay warm.";

        public const string TRANSITION_MESSAGE_D = "Turns out a nearby mountain was an active volcano.";

        public OnFootMountainPassTransitionScene(Game game, EmigrantParty party)
            : base(game)
        {
            // Next(10)+1 yields 1 to 10 days.
            party.Day += this.Game.Random.Next(OnFootMountainPassTransitionScene.MAX_DAYS) + 1;

            // The header ends with a newline and a space before the event text. Example: day 12
            // gives "Day 12\n " followed by the formatted message.
            string message = "Day " + party.Day + "\n ";

            // Next(4) yields 0 to 3, so each of the four events has a one-in-four chance.
            int next = this.Game.Random.Next(4);

            if (next == 0)
            {
                message += party.FormatMessage(OnFootMountainPassTransitionScene.TRANSITION_MESSAGE_A);

                this.SwitchTo = new MessageScreen(this.Game, message, new SmallAvalancheMountainPassScene(this.Game, party));
            }
            else if (next == 1)
            {
                message += party.FormatMessage(OnFootMountainPassTransitionScene.TRANSITION_MESSAGE_B);

                this.SwitchTo = new MessageScreen(this.Game, message, new IntroSnowMountainPassScene(this.Game, party));
            }
            else if (next == 2)
            {
                message += party.FormatMessage(OnFootMountainPassTransitionScene.TRANSITION_MESSAGE_C);

                this.SwitchTo = new MessageScreen(this.Game, message, new DrinkingMountainPassScene(this.Game, party));
            }
            else
            {
                message += party.FormatMessage(OnFootMountainPassTransitionScene.TRANSITION_MESSAGE_D);

                this.SwitchTo = new MessageScreen(this.Game, message, new IntroVolcanoMountainPassScene(this.Game, party));
            }
        }
    }
}
