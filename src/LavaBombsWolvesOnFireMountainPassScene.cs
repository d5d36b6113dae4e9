/*
 * Runs a fifteen-second fast-scrolling volcano wagon stage. It combines a lava flow, burning
 * wolves, lava bombs and three powerups. CheckForWin counts the stage down, then shows the
 * drive-off-a-cliff message before moving to IntroFallingScene. GameOver shows a fixed message and
 * the game-over screen.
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
    public class LavaBombsWolvesOnFireMountainPassScene : WagonScene
    {
        public const int LENGTH = 15;

        public const double WOLVES_P = 0.10;
        public const double BOMB_P = 0.10;

        /// <summary>
        /// Distance threshold handed to LavaBombs together with BOMB_P.
        /// </summary>
        public const double DISTANCE_THRESHOLD = 45.0;

        public const string GAME_OVER_MESSAGE = "The party's journey ended there in explosions and burning wolves.";
        public const string TRANSITION_MESSAGE = "They were so distracted by the lava and wolves they drove off a cliff.";

        private int countDown;

        public LavaBombsWolvesOnFireMountainPassScene(Game game, EmigrantParty emigrantParty)
            :base(game, emigrantParty)
        {
            Backdrop = new VolcanoBackdrop(this);
            // Unlike the other wagon stages here, the player starts two thirds of the way across
            // instead of one third, halfway down.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 1.0f / 3.0f + PlayArea.Max.X * 2.0f/ 3.0f, PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            ScrollingVelocity = new Vector2(-2.0f, 0.0f);

            // The lava flow is placed at PlayArea.Min and added directly as an enemy character,
            // not through a spawner component.
            LavaFlow lava = new LavaFlow(this, PlayArea.Min);
            EnemyCharacters.Add(lava);
            Components.Add(new WolvesOnFire(this, WOLVES_P));
            Components.Add(new LavaBombs(this, BOMB_P, DISTANCE_THRESHOLD));
            Components.Add(new Powerups(this, 3));

            // Fifteen seconds of ticks.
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
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                // Leads to IntroFallingScene, the same scene the drunk bandit stage moves to when
                // a member is lost.
                SwitchTo = new MessageScreen(Game, message, new IntroFallingScene(Game, EmigrantParty));
            }
        }
        
    }
}
