/*
 * A pass-through scene: building it advances the party's day and immediately points SwitchTo at a
 * day-numbered message that leads into the river-swimming intro.
 */
using System;

namespace WagonAdventure
{
    public class RiverSwimmingTransitionScene : Scene
    {
        public const string TRANSITION_MESSAGE = "They reached another river.  This one was too deep to ford.";
        public const int MAX_DAYS = 10;

        public RiverSwimmingTransitionScene(Game game, EmigrantParty party)
            : base(game)
        {
            // Next(MAX_DAYS) yields 0 to 9, so 1 to 10 days pass; for example, day 5 plus a roll
            // of 3 becomes day 9.
            party.Day += Game.Random.Next(MAX_DAYS) + 1;
            string msg = "Day " + party.Day + "\n ";
            msg += party.FormatMessage(TRANSITION_MESSAGE);

            // On to the river swimming intro
            SwitchTo = new MessageScreen(Game, msg, new IntroRiverSwimmingScene(Game, party));
        }
    }
}
