using Microsoft.Xna.Framework;
using System.Linq;

namespace WagonAdventure
{
    /// <summary>
    /// Running through a pass.  Lava flow behind.
    /// The scene runs for a certain amount of time.
    /// Winning brings to scene following this.
    /// </summary>
    public class CloserLavaBombsMountainPassScene
        : WagonScene
    {
        public const int LENGTH = 10;

        public const double BOMB_P = 0.15;

        /// <summary>
        /// Passed on to LavaBombs; what the distance is measured against is decided there.
        /// </summary>
        public const double DISTANCE_THRESHOLD = 45;

        public const string GAME_OVER_MESSAGE = "The party's journey ended there and the wagon was cooked.";

        public const string TRANSITION_MESSAGE = "They were so distracted by the lava they drove off a cliff.";

        // In frames.
        private int countDown;

        public CloserLavaBombsMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            // Mountain with lava flowing over the top.
            this.Backdrop = new VolcanoBackdrop(this);

            // Initial player character position (three quarters across the screen).
            this.PlayerCharacter.MoveCenterTo(new Vector2(
                (this.PlayArea.Min.X * 1f / 4f) + (this.PlayArea.Max.X * 3 / 4f),
                (this.PlayArea.Min.Y * 1 / 2f) + (this.PlayArea.Max.Y * 1 / 2f)));

            this.ScrollingVelocity = new Vector2(-2f, 0f);

            // Chasing the wagon.
            LavaFlow lava = new LavaFlow(this, this.PlayArea.Min, true);
            this.EnemyCharacters.Add(lava);

            // Lava bombs dropping near the wagon.
            this.Components.Add(new LavaBombs(this, BOMB_P, DISTANCE_THRESHOLD));
            this.Components.Add(new Powerups(this, 3));

            // Game ends after 10 seconds.
            this.countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            this.SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            this.countDown = System.Math.Max(this.countDown - 1, 0);
            if (this.countDown == 0)
            {
                string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                // Surviving the timer still leads to the falling scene; the message says they
                // drove off a cliff.
                this.SwitchTo = new MessageScreen(this.Game, message, new IntroFallingScene(this.Game, this.EmigrantParty));
            }
        }
    }
}
