using Microsoft.Xna.Framework;
using System.Linq;

namespace WagonAdventure
{
    /// <summary>
    /// Running through a pass.  Lava flow behind.
    /// The scene runs for a certain amount of time.
    /// Winning brings to scene following this.
    /// </summary>
    public class HuntingLavaMountainPassScene
        : WagonScene
    {
        /// <summary>
        /// Length of the run in seconds.
        /// </summary>
        public const int LENGTH = 10;

        public const double CRITTER_P = 0.04;

        public const string GAME_OVER_MESSAGE = "The party's journey ended there in lava and burning animal flesh.";

        public const string TRANSITION_MESSAGE = "Wolves, burning alive, ran out from the lava flow.";

        // In frames.
        private int countDown;

        public HuntingLavaMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            this.Backdrop = new VolcanoBackdrop(this);

            // Initial player character position (in middle of screen).
            this.PlayerCharacter.MoveCenterTo(new Vector2(
                (this.PlayArea.Min.X * 1f / 3f) + (this.PlayArea.Max.X * 2 / 3f),
                (this.PlayArea.Min.Y * 1 / 2f) + (this.PlayArea.Max.Y * 1 / 2f)));

            // Scrolls twice as fast as the usual -1.
            this.ScrollingVelocity = new Vector2(-2f, 0f);

            // Chasing the wagon.
            LavaFlow lava = new LavaFlow(this, this.PlayArea.Min);
            this.EnemyCharacters.Add(lava);

            // Pacing around the camp.
            this.Components.Add(new MountainHuntingCritters(this, CRITTER_P));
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

                this.SwitchTo = new MessageScreen(this.Game, message, new WolvesOnFireMountainPassScene(this.Game, this.EmigrantParty));
            }
       }
    }
}
