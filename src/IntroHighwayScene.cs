using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// The first thing that happens at the beginning of the game.
    /// </summary>
    public class IntroHighwayScene
        : WagonScene
    {
        public const string TRANSITION_MESSAGE = "Strange, horseless metal wagons came hurtling towards them.";

        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The wagon sat motionless on the strange, cold trail.";

        public const int TIME = 3;

        private int counter;

        public IntroHighwayScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            this.Backdrop = new HighwayBackdrop(this);

            // Initial player character position (in middle of screen).
            this.PlayerCharacter.MoveCenterTo(new Vector2(
                (this.PlayArea.Min.X * 2f / 3f) + (this.PlayArea.Max.X * 1 / 3f),
                (this.PlayArea.Min.Y * 1 / 2f) + (this.PlayArea.Max.Y * 1 / 2f)));

            // Start the wagon headed in the opposite direction from Traffic.
            this.ScrollingVelocity = new Vector2(-1f, 0f);

            // Wait three seconds, then start Traffic.
            this.counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            this.SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        /// <summary>
        /// Wait three seconds, then continue.
        /// </summary>
        public override void CheckForWin()
        {
            // Clamped so the switch is requested on every frame once the wait is over.
            this.counter = System.Math.Max(this.counter - 1, 0);
            if (this.counter == 0)
            {
                string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                this.SwitchTo = new MessageScreen(this.Game, message, new TrafficHighwayScene(this.Game, this.EmigrantParty));
            }
        }
    }
}
