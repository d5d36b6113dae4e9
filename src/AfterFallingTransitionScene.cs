/*
 * Advances the party's day count by a random 1 to MAX_DAYS days. It then picks the next scene
 * behind a message screen that starts with the new day. Most falls lead to rafting. A chance
 * scaled by the wagon type's RareEventMultiplier leads to the time portal instead.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class AfterFallingTransitionScene : Scene
    {
        public const string TRANSITION_MESSAGE_A = "Luckily the wagon landed in a river.  The wagon, now a raft, was carried down river by the currents.";
        public const string TRANSITION_MESSAGE_B = "The wagon fell into a spiral of light.";

        public const double TIME_TRAVEL_P = 0.15;
        public const int MAX_DAYS = 10;

        public AfterFallingTransitionScene(Game game, EmigrantParty party) :
            base(game)
        {
            // Fast forward a few days.
            party.Day += Game.Random.Next(MAX_DAYS) + 1;

            string msg = "Day "+ party.Day + "\n ";

            // Rafting when the roll exceeds 0.15 times the multiplier. With a multiplier of 1,
            // roughly 15% of falls reach the portal; with 2, roughly 30%.
            if (Game.Random.NextDouble() > TIME_TRAVEL_P * party.WagonType.RareEventMultiplier)
            {
                msg += party.FormatMessage(TRANSITION_MESSAGE_A);
                SwitchTo = new MessageScreen(Game, msg,
                    new IntroRaftingScene(Game, party));
            }
            else
            {
                msg += party.FormatMessage(TRANSITION_MESSAGE_B);
                SwitchTo = new MessageScreen(Game, msg,
                    new TimePortalScene(Game, party));
            }
        }
    }
}
