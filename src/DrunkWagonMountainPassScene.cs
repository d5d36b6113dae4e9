/*
 * Plays a three-second night drive in a DrunkenWagon scrolling left, with no enemies or components
 * added. When the frame counter reaches zero, CheckForWin shows the bandit message and moves to
 * DrunkBanditAttackMountainPassScene. Dying leads straight to the game over screen.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Running through a pass.
    /// Drunken wagon version.
    /// Completing the scene brings to DrunkBanditAttackMountainPassScene.
    /// </summary>
    public class DrunkWagonMountainPassScene
        : WagonScene
    {
        /// <summary>
        /// Length of the scene in seconds.
        /// </summary>
        public const int LENGTH = 3;

        /// <summary>
        /// Shown unformatted, unlike the transition message.
        /// </summary>
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.";

        public const string TRANSITION_MESSAGE = "The bandits attacked the wagon.";

        // In frames.
        private int countDown;

        public DrunkWagonMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            // Darkness!
            this.Backdrop = new NightMountainPassBackdrop(this);

            // Replaces the base class's wagon with the drunken version. It is created at the
            // origin and moved on the next statement.
            this.PlayerCharacter = new DrunkenWagon(
                this,
                Vector2.Zero);

            // Initial player character position (in middle of screen).
            this.PlayerCharacter.MoveCenterTo(new Vector2(
                (this.PlayArea.Min.X * 2f / 3f) + (this.PlayArea.Max.X * 1 / 3f),
                (this.PlayArea.Min.Y * 1 / 2f) + (this.PlayArea.Max.Y * 1 / 2f)));

            // A negative x velocity scrolls the scene toward lower x.
            this.ScrollingVelocity = new Vector2(-1f, 0f);

            // Three seconds!
            this.countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            this.SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            // Ticks down once per call and stays at zero, so the switch fires on the first call
            // after 180 frames if TICKS_PER_SECOND is 60.
            this.countDown = System.Math.Max(this.countDown - 1, 0);
            if (this.countDown == 0)
            {
                string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                this.SwitchTo = new MessageScreen(this.Game, message, new DrunkBanditAttackMountainPassScene(this.Game, this.EmigrantParty));
            }
        }
    }
}
