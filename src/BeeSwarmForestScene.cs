/*
 * Runs a timed forest stretch of the wagon journey under a bee swarm. The constructor centers the
 * player, adds the swarm spawner and three powerups, and scrolls the scene left. CheckForWin
 * counts down TIME seconds' worth of ticks and then moves to the plains transition; GameOver shows
 * a message before the game-over screen.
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
    public class BeeSwarmForestScene : WagonScene
    {
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The bees built a new nest in the wreckage of the wagon.";

        /// <summary>
        /// Passed to GiantBeeSwarm as its spawn chance.
        /// </summary>
        public const float BEE_P = 1.0f;

        public const int TIME = 15;

        int counter;

        public BeeSwarmForestScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new ForestBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            Components.Add(new GiantBeeSwarm(this, BEE_P));
            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Vector2(-2, 0);

            // Ticks remaining until the stretch is survived.
            counter = TIME * Game.TICKS_PER_SECOND;

        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero, so after expiry every later call sets the same next scene again.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                SwitchTo = new PlainsTransitionScene(Game, EmigrantParty);
            }
        }
    }
}
