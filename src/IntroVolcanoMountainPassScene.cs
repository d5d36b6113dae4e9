/*
 * A short wagon scene on a volcano backdrop, which is given SKY_HEIGHT, scrolling left at two
 * units per tick. After LENGTH seconds of ticks it shows the warning message and moves on to the
 * lava mountain pass, and a loss ends the game.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class IntroVolcanoMountainPassScene : WagonScene
    {
        public const int LENGTH = 3;
        public const int SKY_HEIGHT = 50;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there in flames.";
        public const string TRANSITION_MESSAGE = "They rushed to avoid the approaching lava.";

        private int countDown;

        public IntroVolcanoMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new VolcanoBackdrop(this, SKY_HEIGHT);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3 + PlayArea.Max.X * 1.0f / 3, PlayArea.Min.Y * 1.0f / 2 + PlayArea.Max.Y * 1.0f / 2));
            ScrollingVelocity = new Vector2(-2, 0);

            countDown = Game.TICKS_PER_SECOND * LENGTH;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The countdown stops at zero, so once time is up the switch is set again on each
            // later call. For example, at 60 ticks per second it starts at 180.
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                SwitchTo = new MessageScreen(Game, message, new IntroLavaMountainPassScene(Game, EmigrantParty));
            }
        }
    }
}
