/*
 * Defines a three-second wagon scene inside a tornado. It scrolls left and counts down in
 * CheckForWin. At zero, it shows the buffalo message and moves on to BuffaloInTornadoScene; game
 * over shows the tornado message and then the game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class InTornadoScene : WagonScene
    {
        public const int LENGTH = 3; // in seconds

        public const string TRANSITION_MESSAGE = "Along with some buffalo.";

        public const string GAME_OVER_MESSAGE = "The party's journey ended there. The wagon was destroyed by the tornado.";

        private int countDown;

        public InTornadoScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            this.Backdrop = new InTornadoBackdrop(this);

            // Puts the player one third of the way across from the left (2/3 min + 1/3 max),
            // centred vertically. Example: min 0 and max 300 give x 100.
            this.PlayerCharacter.MoveCenterTo(new Vector2(this.PlayArea.Min.X / 3.0f * 2.0f + this.PlayArea.Max.X / 3.0f * 1.0f, this.PlayArea.Min.Y / 2.0f + this.PlayArea.Max.Y / 2.0f));

            this.ScrollingVelocity = new Vector2(-3.0f, 0.0f);

            // The length in seconds converted to update ticks for CheckForWin's countdown.
            countDown = Game.TICKS_PER_SECOND * InTornadoScene.LENGTH;
        }

        public override void GameOver()
        {
            this.SwitchTo = new MessageScreen(this.Game, InTornadoScene.GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero; each call at zero sets SwitchTo.
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                string message = this.EmigrantParty.FormatMessage(InTornadoScene.TRANSITION_MESSAGE);

                this.SwitchTo = new MessageScreen(this.Game, message, new BuffaloInTornadoScene(this.Game, this.EmigrantParty));
            }
        }
    }
}
