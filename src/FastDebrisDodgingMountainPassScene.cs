/*
 * A fast mountain-pass stage. The wagon scrolls at twice the usual speed, avalanche debris falls,
 * and powerups appear for LENGTH seconds. When the countdown expires, a message is shown and the
 * journey continues with the falling intro. Crashing leads to the game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class FastDebrisDodgingMountainPassScene : WagonScene
    {
        public const int LENGTH = 15;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with pieces of the wagon rolling down the mountain side.";
        public const string TRANSITION_MESSAGE = "They traveled so fast they accientally drove off a cliff.";
        /// <summary>
        /// Both values are passed unchanged to AvalancheDebris. DEBRIS_PERIOD_NOISE varies the
        /// spawn period set by DEBRIS_PERIOD.
        /// </summary>
        public const int DEBRIS_PERIOD = 60;
        public const int DEBRIS_PERIOD_NOISE = 10;

        private int countDown;

        public FastDebrisDodgingMountainPassScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new MountainPassBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Microsoft.Xna.Framework.Vector2(PlayArea.Min.X * 2/3f + PlayArea.Max.X * 1/3f, PlayArea.Min.Y * 1/2f + PlayArea.Max.Y * 1/2f));
            Components.Add(new AvalancheDebris(this, DEBRIS_PERIOD, DEBRIS_PERIOD_NOISE));
            Components.Add(new Powerups(this, 3));
            // Scrolls at -2 per update, twice the -1 used by the other wagon scenes here.
            ScrollingVelocity = new Microsoft.Xna.Framework.Vector2(-2.0f, 0);
            // Counted in ticks. CheckForWin lowers it by one per call and clamps it at zero.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new IntroFallingScene(Game, EmigrantParty));
            }
        }
    }
}
