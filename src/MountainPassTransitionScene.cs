/*
 * Advances the party's day by a random 1 to MAX_DAYS and at once routes to a message announcing
 * the mountain pass, which leads into the mountain-pass intro scene.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class MountainPassTransitionScene : Scene
    {
        public const string TRANSITION_MESSAGE = "They entered a mountain pass.";
        public const int MAX_DAYS = 10;

        public MountainPassTransitionScene(Game game, EmigrantParty party)
            : base(game)
        {
            party.Day += this.Game.Random.Next(MAX_DAYS) + 1;
            
            string text = "Day " + party.Day + "\n ";
            text += party.FormatMessage(TRANSITION_MESSAGE);

            this.SwitchTo = new MessageScreen(this.Game, text, new IntroMountainPassScene(this.Game, party));
        }
    }
}
