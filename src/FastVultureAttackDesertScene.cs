/*
 * Runs a twenty-second fast-scrolling desert wagon stage with snakes, vultures and three powerups.
 * CheckForWin counts ticks down. At zero it unlocks the Just Deserts survival mode, then moves to
 * the on-foot desert transition. GameOver shows a fixed message and the game-over screen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace WagonAdventure
{
    public class FastVultureAttackDesertScene : WagonScene
    {
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The vultures picked apart the remains.";

        /// <summary>
        /// Fixed spawn values. Unlike in DesertSurvivalScene, they do not rise during the stage.
        /// </summary>
        public const double SNAKE_P = 0.005;
        public const double VULTURE_P = 0.0075;

        public const int TIME = 20;

        private int counter;

        public FastVultureAttackDesertScene(Game game, EmigrantParty emigrantParty)
            :base(game, emigrantParty)
        {
            Backdrop = new DesertBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f, PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            Components.Add(new Snakes(this, SNAKE_P));
            Components.Add(new Vultures(this, VULTURE_P));
            Components.Add(new Powerups(this, 3));

            ScrollingVelocity = new Vector2(-2.0f, 0.0f);

            // Twenty seconds of ticks.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            counter = Math.Max(counter - 1, 0);

            if (counter == 0)
            {
                // This title matches DesertSurvivalScene.TITLE but is written out rather than
                // referenced, so changing one leaves the other as it is.
                SwitchTo = new SurvivalUnlockScreen(Game, "Just Deserts", new OnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }
    }
}
