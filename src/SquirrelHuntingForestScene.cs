/*
 * Defines a ten-second forest wagon scene with slow leftward scrolling, a Squirrels spawner and a
 * Powerups component. When its counter runs out, it shows the bandit message and moves on to
 * BanditAttackForestScene. Game over shows the squirrel message and then the game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class SquirrelHuntingForestScene : WagonScene
    {
        public const double CRITTER_P = 0.25;

        public const int TIME = 10; // in seconds

        public const string TRANSITION_MESSAGE = "A posse of bandits interrupted the hunt.";

        public const string GAME_OVER_MESSAGE = "The party's journey ended there in a horde of squirrels.";

        private int counter;

        public SquirrelHuntingForestScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            this.Backdrop = new ForestBackdrop(this);

            // The player starts one third of the way across from the left, centred vertically.
            // Example: min 0 and max 300 give x 100.
            this.PlayerCharacter.MoveCenterTo(new Vector2(this.PlayArea.Min.X / 3.0f * 2.0f + this.PlayArea.Max.X / 3.0f * 1.0f, this.PlayArea.Min.Y / 2.0f + this.PlayArea.Max.Y / 2.0f));

            // CRITTER_P of 0.25 is passed to Squirrels, which decides how it is applied.
            this.Components.Add(new Squirrels(this, SquirrelHuntingForestScene.CRITTER_P));

            this.Components.Add(new Powerups(this, 3));

            this.ScrollingVelocity = new Vector2(-1.0f, 0.0f);

            // The length in seconds converted to update ticks, counted down once per CheckForWin
            // call.
            this.counter = Game.TICKS_PER_SECOND * SquirrelHuntingForestScene.TIME;
        }   
     
        public override void GameOver()
        {
            this.SwitchTo = new MessageScreen(this.Game, SquirrelHuntingForestScene.GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero so the counter never goes negative.
            counter = Math.Max(counter - 1, 0);

            if (counter == 0)
            {
                string message = this.EmigrantParty.FormatMessage(SquirrelHuntingForestScene.TRANSITION_MESSAGE);

                this.SwitchTo = new MessageScreen(this.Game, message, new BanditAttackForestScene(this.Game, this.EmigrantParty));
            }
        }
    }
}
