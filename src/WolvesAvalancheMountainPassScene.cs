using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Wagon scene in a left-scrolling pass with an avalanche, wolves and a few powerups; clearing
    /// the wolves leads to the debris pass.
    /// </summary>
    public class WolvesAvalancheMountainPassScene : WagonScene
    {
        public const double WOLVES_P = 0.0075;
        public const int NUM_WOLVES = 5;

        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon crushed by the avalanche and wolves circling the remains.";

        public const string TRANSITION_MESSAGE = "Following the avalanche, they carefully navigated around the debris strewn about the narrow pass.";

        public const double BOULDER_P = 0.1;
        /// <summary>
        /// Passed to Avalanche unchanged.
        /// </summary>
        public const double BOULDER_DISTANCE_THRESHOLD = 45f;

        private Wolves wolves;

        public WolvesAvalancheMountainPassScene(Game game, EmigrantParty emigrantParty) :
            base(game, emigrantParty)
        {
            // The backdrop sets PlayArea, so it must come before the position computed from it.
            Backdrop = new MountainPassBackdrop(this);

            // Position the player character at the saddle of the passage.
            PlayerCharacter.MoveCenterTo(
                new Vector2(
                    PlayArea.Min.X * 2 / 3f + PlayArea.Max.X * 1 / 3f,
                    PlayArea.Min.Y * 1 / 2f + PlayArea.Max.Y * 1 / 2f));

            // Add boulders to the game.
            Components.Add(new Avalanche(this, BOULDER_P, BOULDER_DISTANCE_THRESHOLD));

            // Add wolves to the game.
            wolves = new Wolves(this, WOLVES_P, NUM_WOLVES);
            Components.Add(wolves);

            // Add powerups to the game.
            Components.Add(new Powerups(this, 3));

            // Negative X scrolls the scenery right to left.
            ScrollingVelocity = new Vector2(-1f, 0f);
        }

        public override void GameOver()
        {
            // Any game over here ends the journey; there is no member-lost branch.
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // If there aren't any wolves left, go on to a boulder filled
            // mountain pass.
            if (wolves.WolvesLeft == 0)
            {
                // There aren't any wolves left, but there still might
                // be survivors, so make sure we only check the positions of
                // survivors.
                // (Positions of dead characters never updates and they end up
                // floating in the middle of the scene if we don't do this check).
                if (EnemyCharacters.Where((c) => (c is Wolf)).Count() == 0)
                {
                    // Format the transition message.
                    string msg = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                    SwitchTo = new MessageScreen(Game, msg,
                        new DebrisDodgingMountainPassScene(Game, EmigrantParty));
                }
            }
        }
    }
}
