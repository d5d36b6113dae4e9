/*
 * A wagon scene on the plains that scrolls left one unit per tick and adds no hazards. Once its
 * tick countdown runs out it hands the same party on to the disease scene, and a loss ends the
 * game.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Pretends to be a longer level where nothing bad happens.
    /// </summary>
    public class AfterGoodGrassPlainsScene : WagonScene
    {
        public const int LENGTH = 3;

        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon lost in the endless expanse of the plains.";

        public const int MAX_DAYS = 10;

        private int countDown;

        public AfterGoodGrassPlainsScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new PlainsBackdrop(this);
            // The wagon starts a third of the way across and halfway down. With X running from 0
            // to 1200, that is 0*2/3 + 1200/3 = 400.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3 + PlayArea.Max.X * 1.0f / 3, PlayArea.Min.Y * 1.0f / 2 + PlayArea.Max.Y * 1.0f / 2));
            ScrollingVelocity = new Vector2(-1.0f, 0);

            countDown = Game.TICKS_PER_SECOND * LENGTH;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The countdown drops by one on each call and stops at zero, so the switch is
            // requested on every call after time runs out.
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                SwitchTo = new DiseasePlainsScene(Game, EmigrantParty);
            }
        }
    }
}
