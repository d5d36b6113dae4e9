/*
 * Defines a ten-second wagon scene on a volcano pass. The scene scrolls left, a LavaFlow enemy
 * starts at the play area's top-left corner, a LavaBombs component drops bombs, and a Powerups
 * component is added. When the countdown ends, one of three follow-up scenes is chosen with equal
 * odds, each introduced by its own message; game over leads to the game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class LavaBombsMountainPassScene : WagonScene
    {
        public const int LENGTH = 10; // in seconds

        public const double BOMB_P = 0.1;

        public const double DISTANCE_THRESHOLD = 45; // pixels

        public const string GAME_OVER_MESSAGE = "The party's journey ended there as the lava enveloped the wagon.";

        public const string TRANSITION_MESSAGE_A = "Then the bombardment intensified.";

        public const string TRANSITION_MESSAGE_B = "The lava got closer.";

        public const string TRANSITION_MESSAGE_C = "More wolves ran out from the lava.";

        private int countDown;

        public LavaBombsMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            this.Backdrop = new VolcanoBackdrop(this);

            // The player starts two thirds of the way across (1/3 min + 2/3 max), centred
            // vertically. Example: min 0 and max 300 give x 200.
            this.PlayerCharacter.MoveCenterTo(new Vector2(this.PlayArea.Min.X / 3.0f * 1.0f + this.PlayArea.Max.X / 3.0f * 2.0f, this.PlayArea.Min.Y / 2.0f + this.PlayArea.Max.Y / 2.0f));

            this.ScrollingVelocity = new Vector2(-2.0f, 0.0f);

            LavaFlow lava = new LavaFlow(this, this.PlayArea.Min);

            // The lava is added as an enemy character rather than a background object.
            this.EnemyCharacters.Add(lava);

            // Passes the bomb probability 0.1 and the 45-pixel threshold; LavaBombs decides how
            // they are used.
            this.Components.Add(new LavaBombs(this, LavaBombsMountainPassScene.BOMB_P, LavaBombsMountainPassScene.DISTANCE_THRESHOLD));

            this.Components.Add(new Powerups(this, 3));

            countDown = Game.TICKS_PER_SECOND * LavaBombsMountainPassScene.LENGTH;
        }

        public override void GameOver()
        {
            this.SwitchTo = new MessageScreen(this.Game, LavaBombsMountainPassScene.GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                // Next(3) returns 0, 1 or 2, so each follow-up scene has about a one-in-three
                // chance.
                int next = this.Game.Random.Next(3);

                if (next == 0)
                {
                    string message = this.EmigrantParty.FormatMessage(LavaBombsMountainPassScene.TRANSITION_MESSAGE_A);

                    this.SwitchTo = new MessageScreen(this.Game, message, new MoreLavaBombsMountainPassScene(this.Game, this.EmigrantParty));
                }
                else if (next == 1)
                {
                    string message = this.EmigrantParty.FormatMessage(LavaBombsMountainPassScene.TRANSITION_MESSAGE_B);

                    this.SwitchTo = new MessageScreen(this.Game, message, new CloserLavaBombsMountainPassScene(this.Game, this.EmigrantParty));
                }
                else
                {
                    string message = this.EmigrantParty.FormatMessage(LavaBombsMountainPassScene.TRANSITION_MESSAGE_C);

                    this.SwitchTo = new MessageScreen(this.Game, message, new LavaBombsWolvesOnFireMountainPassScene(this.Game, this.EmigrantParty));
                }
            }
        }
    }
}
