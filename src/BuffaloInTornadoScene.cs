/*
 * Runs a wagon stretch through a tornado, with BuffaloTornado spawning at BUFFALO_P and powerups
 * available, won simply by lasting LENGTH seconds. No enemies need clearing. When the countdown in
 * CheckForWin reaches zero the scene moves on to OnFootPlainsTransitionScene, and GameOver leads
 * to the game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class BuffaloInTornadoScene : WagonScene
    {
        public const int LENGTH = 20; // seconds
        public const string GAME_OVER_MESSAGE = "The party's journey ended" +
            " there. The wagon was smashed about into buffalo.";
        public const double BUFFALO_P = 0.025;

        private int countDown;

        public BuffaloInTornadoScene(Game game,
            EmigrantParty emigrantParty) :
            base(game, emigrantParty)
        {
            Backdrop = new InTornadoBackdrop(this);
            // Two thirds of Min plus one third of Max places the wagon a third of the way across,
            // e.g. 0 to 300 gives 100, and centres it vertically.
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            ScrollingVelocity = new Vector2(-3.0f, 0.0f);
            Components.Add(new Powerups(this, 3));
            Components.Add(new BuffaloTornado(this, BUFFALO_P));
            // LENGTH is in seconds and becomes a tick count that CheckForWin decrements and clamps
            // at zero.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                SwitchTo = new OnFootPlainsTransitionScene(Game,
                    EmigrantParty);
            }
        }

    }
}
