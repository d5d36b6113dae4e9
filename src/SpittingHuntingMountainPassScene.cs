using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Llamas issuing spit!
    /// Wolves show up at the end.
    /// </summary>
    public class SpittingHuntingMountainPassScene
        : WagonScene
    {
        public const double CRITTER_P = 0.04;

        /// <summary>
        /// Length of the scene in seconds.
        /// </summary>
        public const int TIME = 15;

        public const string TRANSITION_MESSAGE = "The llamas stopped spitting when the wolves arrived.";

        public const string GAME_OVER_MESSAGE = "The party's journey ended there covered in llama spit.";

        private int counter;

        public SpittingHuntingMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            this.Backdrop = new MountainPassBackdrop(this);

            // Initial player character position (in middle of screen).
            this.PlayerCharacter.MoveCenterTo(new Vector2(
                (this.PlayArea.Min.X * 2f / 3f) + (this.PlayArea.Max.X * 1 / 3f),
                (this.PlayArea.Min.Y * 1 / 2f) + (this.PlayArea.Max.Y * 1 / 2f)));

            // Pacing around the camp.
            this.Components.Add(new SpittingMountainHuntingCritters(this, CRITTER_P));
            this.Components.Add(new Powerups(this, 3));

            this.ScrollingVelocity = new Vector2(-1f, 0f);

            // Fifteen seconds.
            this.counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            this.SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        /// <summary>
        /// Wait fifteen seconds, then continue.
        /// </summary>
        public override void CheckForWin()
        {
            this.counter = System.Math.Max(this.counter - 1, 0);
            if (this.counter == 0)
            {
                string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                // Runs on time alone; enemies still present don't delay the wolves.
                this.SwitchTo = new MessageScreen(this.Game, message, new WolfAttackMountainPassScene(this.Game, this.EmigrantParty));
            }
        }
    }
}
