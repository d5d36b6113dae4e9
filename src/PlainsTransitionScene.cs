/*
 * Moves the party's day forward by a random amount and queues a day-numbered message that leads
 * into the intro plains scene.
 */
using System;
using System.Xml.Serialization;


namespace WagonAdventure
{
    /// <summary>
    /// Advances the party's day count and introduces the great plains.
    /// </summary>
    public class PlainsTransitionScene : Scene
    {
        public const string    TRANSITION_MESSAGE = "They entered into the great plains.";
        public const int       MAX_DAYS = 10;

        public PlainsTransitionScene(Game game, EmigrantParty party) : base(game)
        {
            // Next(10) gives 0 to 9; adding 1 gives 1 to 10 days, so a Day of 4 becomes somewhere
            // from 5 to 14.
            party.Day += this.Game.Random.Next(MAX_DAYS) + 1;
            string message = "Day " + party.Day + "\n ";
            message += party.FormatMessage(TRANSITION_MESSAGE);
            SwitchTo = new MessageScreen(this.Game, message, new IntroPlainsScene(this.Game, party));
        }
    }
}
