/*
 * Chooses the next plains event while being constructed and sets SwitchTo at once; it has no
 * Update or Draw of its own. A rare falcon roll takes priority. Otherwise one of four equally
 * likely outcomes picks a fire, tornado or battle scene, each preceded by a message naming the new
 * day, or an on-foot transition with no message.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class DisasterPlainsTransitionScene : Scene
    {
        public const int MAX_DAYS = 10;

        public const string TRANSITION_MESSAGE_A = "All of the recreational buffalo shooting started a prairie fire.";
        public const string TRANSITION_MESSAGE_B = "There was a tornado.";
        public const string TRANSITION_MESSAGE_C = "They passed through a Civil War battle.";
        public const string TRANSITION_MESSAGE_D = "They noticed an injured falcon to the side of the trail.  An animal lover, * decided to help.";

        public const double FALCON_P = 0.15;

        public DisasterPlainsTransitionScene(Game game, EmigrantParty party) : base(game)
        {
            // Drawn before the falcon roll, so when the falcon case fires this value is ignored.
            int i = Game.Random.Next(4);            
            // The chance scales with the wagon type; for example, a multiplier of 2 raises it to
            // 0.3.
            if (Game.Random.NextDouble() < FALCON_P * party.WagonType.RareEventMultiplier)
            {
                PartyMember partyMember = party.RandomAliveMember();
                // Next(MAX_DAYS) + 1 advances the day by 1 to 10; for example, from day 12 a roll
                // of 4 gives day 17.
                party.Day += Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + party.Day + "\n ";
                message += party.FormatMessage(TRANSITION_MESSAGE_D);
                // The member's formatting runs last, on text the party has already formatted.
                message = partyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new InjuredFalconPlainsScene(Game, party, partyMember));
            }
            else if (i == 0)
            {
                party.Day += Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + party.Day + "\n ";
                message += party.FormatMessage(TRANSITION_MESSAGE_A);
                SwitchTo = new MessageScreen(Game, message, new FirePlainsScene(Game, party));
            }
            else if (i == 1)
            {
                party.Day += Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + party.Day + "\n ";
                message += party.FormatMessage(TRANSITION_MESSAGE_B);
                SwitchTo = new MessageScreen(Game, message, new TornadoPlainsScene(Game, party));
            }
            else if (i == 2)
            {
                party.Day += Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + party.Day + "\n ";
                message += party.FormatMessage(TRANSITION_MESSAGE_C);
                SwitchTo = new MessageScreen(Game, message, new CivilWarPlainsScene(Game, party));
            }
            else
            {
                // The remaining case, i == 3, adds no days and shows no message.
                SwitchTo = new OnFootPlainsTransitionScene(Game, party);
            }
        }
    }
}
