/*
 * Routes the party onward from the swimming stage with a coin flip made when the scene is
 * constructed. One outcome shows the island landing message and leads into IntroIslandScene; the
 * other shows the giant squid message and leads into GiantSquidUnderwaterScene. The scene only
 * sets SwitchTo and holds nothing else.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class OnFootSwimmingTransitionScene : Scene
    {
        public const string TRANSITION_MESSAGE_A = "They landed on a small island to catch their breath.";
        public const string TRANSITION_MESSAGE_B = "A giant squid blocked their path.";

        public OnFootSwimmingTransitionScene(Game game, EmigrantParty emigrantParty) : base(game)
        {
            // The choice is made once, at construction, so it is fixed before the scene is ever
            // shown.
            if (Game.Random.Next(2) == 0)
            {
                string formattedMessage = emigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                SwitchTo = new MessageScreen(Game, formattedMessage,
                                   new IntroIslandScene(Game, emigrantParty));
            }
            else
            {
                string formattedMessage = emigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                SwitchTo = new MessageScreen(Game, formattedMessage,
                                   new GiantSquidUnderwaterScene(Game, emigrantParty));
            }
        }
    }
}
