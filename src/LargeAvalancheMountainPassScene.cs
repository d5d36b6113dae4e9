/*
 * Runs a mountain pass stretch under a large avalanche. An Avalanche component and a Powerups
 * component are added to the scene's components while the wagon scrolls left. CheckForWin counts
 * down ticks, and when the count reaches zero it shows the debris message and opens the
 * debris-dodging pass scene. GameOver shows the smashed-wagon message and then the game over
 * screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class LargeAvalancheMountainPassScene : WagonScene
    {
        public const int LENGTH = 15;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon smashed to dust.";
        public const string TRANSITION_MESSAGE = "Following the avalanche, they carefully navigated around the debris strewn about the narrow pass.";
        public const double BOULDER_P = .25;
        public const double BOULDER_DISTANCE_THRESHOLD = 45;

        public LargeAvalancheMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new MountainPassBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2f / 3f + PlayArea.Max.X * 1f / 3f, PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f));
            // BOULDER_P and BOULDER_DISTANCE_THRESHOLD are handed to the Avalanche component,
            // which uses them.
            Components.Add(new Avalanche(this, BOULDER_P, BOULDER_DISTANCE_THRESHOLD));
            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Vector2(-1, 0);
            // LENGTH is 15 seconds, converted to ticks.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        private int countDown;

        public override void CheckForWin()
        {
            // The count is clamped at zero, so the transition is set again on any later call.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new DebrisDodgingMountainPassScene(Game, EmigrantParty));
            }
        }
    }
}
