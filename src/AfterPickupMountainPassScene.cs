/*
 * A short, timed wagon scene in a snowy mountain pass. The constructor sets the backdrop, the
 * player's start position, the snow and the leftward scroll. CheckForWin counts ticks down, and
 * when they run out it hands the party to a message screen that leads into IntroFallingScene.
 * GameOver instead routes through its own message to the game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class AfterPickupMountainPassScene : WagonScene
    {
        public const int LENGTH = 2;

        public const double SNOW_P = 0.5;

        public const string GAME_OVER_MESSAGE = "The party's journey ended there.";

        public const string TRANSITION_MESSAGE = "They were so excited they accidentally drove off a cliff.";

        private int countDown;

        public AfterPickupMountainPassScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {            
            Backdrop = new MountainPassBackdrop(this, true);

            // Places the player one third of the way across the play area and halfway down; with
            // Min.X 0 and Max.X 300, X is 100.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            Components.Add(new SnowStorm(this, SNOW_P));

            ScrollingVelocity = new Vector2(-1, 0.0f);

            // LENGTH seconds' worth of ticks, and CheckForWin removes one per call.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero, so calls after the countdown expires keep it at zero rather than
            // going negative.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new IntroFallingScene(Game, EmigrantParty));
            }
        }
    }
}
