/*
 * Decides in its constructor whether the party gets lost after the on-foot desert leg. If lost, it
 * adds 1 to 10 days and routes through a "Day N" message to BackwardsDesertScene. Otherwise it
 * goes straight to MountainPassTransitionScene with no message and no added days.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class PostOnFootDesertTransitionScene : Scene
    {
        public const double LOST_P = 0.1;

        public const string TRANSITION_MESSAGE = "They got completely turned around and lost.";
        
        public const int MAX_DAYS = 10;

        public PostOnFootDesertTransitionScene(Game game, EmigrantParty party)
            : base(game)
        {
            // The chance is LOST_P scaled by the wagon type: a multiplier of 2 gives 0.2, and a
            // multiplier of 10 or more makes getting lost certain.
            if (this.Game.Random.NextDouble() < PostOnFootDesertTransitionScene.LOST_P * party.WagonType.RareEventMultiplier)
            {
                // Next(10)+1 adds 1 to 10 days.
                party.Day += this.Game.Random.Next(PostOnFootDesertTransitionScene.MAX_DAYS) + 1;

                string message = "Day " + party.Day + "\n ";

                message += party.FormatMessage(PostOnFootDesertTransitionScene.TRANSITION_MESSAGE);

                this.SwitchTo = new MessageScreen(this.Game, message, new BackwardsDesertScene(this.Game, party));
            }
            else
            {
                this.SwitchTo = new MountainPassTransitionScene(this.Game, party);
            }
        }
    }
}
