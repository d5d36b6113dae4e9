/*
 * Chooses which desert side trip a random living member takes, all within the constructor. It
 * advances the day count and builds a "Day N" header. It then sets SwitchTo to a MessageScreen
 * leading to a pyramid, ruin or sand-supplies scene, and the chosen member is passed along to that
 * scene.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Transition from the wagon to the desert
    /// </summary>
    public class OnFootDesertTransitionScene : Scene
    {
        public const string TRANSITION_MESSAGE_A = "They noticed some kind of ancient ruin " +
            "on the side of the trail.  * decided to investigate.";
        public const string TRANSITION_MESSAGE_B = "They noticed some kind of pyramid on the side of the trail.  * " +
            "decided to investigate.";
        public const string TRANSITION_MESSAGE_C = "They noticed some supplies in the sand on the " +
            "side of the trail.  * left the wagon to investigate.";

        public const double PYRAMID_P = 0.15;
        public const int MAX_DAYS = 10;

        public OnFootDesertTransitionScene(Game game, EmigrantParty emigrantParty)
            :
            base(game)
        {
            PartyMember member = emigrantParty.RandomAliveMember();

            // Adds 1 to MAX_DAYS days, so 1 to 10 and never zero.
            emigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
            string message = "Day " + emigrantParty.Day + "\n ";

            // The pyramid is the rare case: its chance is PYRAMID_P scaled by the wagon type's
            // RareEventMultiplier. A multiplier of 1 gives 0.15 and a multiplier of 2 gives 0.3.
            // Otherwise a coin flip picks ruin or supplies, and with a multiplier of 1 each gets
            // 0.425.
            if (Game.Random.NextDouble() < PYRAMID_P * emigrantParty.WagonType.RareEventMultiplier)
            {
                // Party formatting runs before member formatting, matching the other transitions.
                message += emigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                message = member.FormatMessage(message);

                SwitchTo = new MessageScreen(Game, message, new PyramidEntranceScene(
                    Game, emigrantParty, member));

            }
            else if (Game.Random.Next(2) == 1)
            {
                message += emigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                message = member.FormatMessage(message);

                SwitchTo = new MessageScreen(Game, message, new RuinEntranceScene(
                    Game, emigrantParty, member));
            }
            else
            {
                message += emigrantParty.FormatMessage(TRANSITION_MESSAGE_C);
                message = member.FormatMessage(message);

                SwitchTo = new MessageScreen(Game, message, new SuppliesInSandDesertScene(
                    Game, emigrantParty, member));
            }
        }
    }
}
