/*
 * Defines a three-second wagon scene over a glitch backdrop. When its counter runs out, it shows a
 * transition message and moves on to GlitchBossGlitchScene; game over shows its own message and
 * then the game-over screen. No scrolling velocity or spawning components are set here.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class IntroGlitchScene : WagonScene
    {
        public const string GAME_OVER_MESSAGE = ",1/_ #+UW3xD 4K> 1<% Q # = 7L+HCH%' (9:ZK`P";

        public const string TRANSITION_MESSAGE = "EN;%$H IA1%NOW # \"5U GB$ WJ> L`![$: C</H;IT";

        public const int TIME = 3; // in seconds

        private int counter;

        public IntroGlitchScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            this.Backdrop = new GlitchBackdrop(this);

            // The player starts one third of the way across from the left, centred vertically.
            this.PlayerCharacter.MoveCenterTo(new Vector2(this.PlayArea.Min.X / 3.0f * 2.0f + this.PlayArea.Max.X / 3.0f * 1.0f, this.PlayArea.Min.Y / 2.0f + this.PlayArea.Max.Y / 2.0f));

            this.counter = Game.TICKS_PER_SECOND * IntroGlitchScene.TIME;
        }   
     
        public override void GameOver()
        {
            this.SwitchTo = new MessageScreen(this.Game, IntroGlitchScene.GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            // Decremented once per CheckForWin call and clamped at zero.
            counter = Math.Max(counter - 1, 0);

            if (counter == 0)
            {
                // Goes through FormatMessage like the transition text in the other scenes.
                string message = this.EmigrantParty.FormatMessage(IntroGlitchScene.TRANSITION_MESSAGE);

                this.SwitchTo = new MessageScreen(this.Game, message, new GlitchBossGlitchScene(this.Game, this.EmigrantParty));
            }
        }
    }
}
