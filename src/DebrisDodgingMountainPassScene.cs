/*
 * A timed wagon scene on a mountain pass, where the wagon dodges falling debris and picks up
 * powerups while the scene scrolls left. Surviving for LENGTH seconds counts as a win. CheckForWin
 * counts down one tick per call. At zero it flips a coin and sends the party either into an
 * avalanche scene or into a faster debris scene.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /*
     * A debris dodging scene in the mountain passes
     */
    public class DebrisDodgingMountainPassScene : WagonScene
    {
        public const int LENGTH = 15;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon broken on the side of the mountain.";
        public const string TRANSITION_MESSAGE_A = "Then another avalanche started.";
        public const string TRANSITION_MESSAGE_B = "Afraid the wolves would return, they traveled faster.";

        /// <summary>
        /// The base gap between debris drops and its random spread, both passed straight to
        /// AvalancheDebris.
        /// </summary>
        public const int DEBRIS_PERIOD = 60;
        public const int DEBRIS_PERIOD_NOISE = 10;

        private int countDown; // Game time counter

        /// <summary>
        /// The wagon starts a third of the way across the play area and halfway down. For example,
        /// a play area from x 0 to 120 and y 0 to 60 puts its center at (40, 30).
        /// </summary>
        public DebrisDodgingMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new MountainPassBackdrop(this);

            // posititon the wagon
            PlayerCharacter.MoveCenterTo(new Vector2(
                this.PlayArea.Min.X * 2 / 3 + this.PlayArea.Max.X * 1 / 3, 
                this.PlayArea.Min.Y * 1 / 2 + this.PlayArea.Max.Y * 1 / 2));

            // Falling debris
            Components.Add(new AvalancheDebris(this, DEBRIS_PERIOD, DEBRIS_PERIOD_NOISE));
            Components.Add(new Powerups(this, 3));

            // start off scrolling
            ScrollingVelocity = new Vector2(-1, 0);

            // The counter holds 15 seconds' worth of ticks, for example 900 at 60 ticks per
            // second.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The counter is clamped at zero, so once time runs out every later call picks a next
            // scene again.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                // Next(2) gives 0 or 1 with equal odds; 1 leads to another avalanche and 0 to the
                // faster pass.
                if (Game.Random.Next(2) == 1)
                {
                    string m = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, m, new DebrisDodgingAvalancheMountainPassScene(Game, this.EmigrantParty));
                }
                else
                {
                    string m = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, m, new FastDebrisDodgingMountainPassScene(Game, this.EmigrantParty));
                }
            }
        }
    }
}
