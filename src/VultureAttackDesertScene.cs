/*
 * Runs a desert wagon scene for TIME seconds while snakes, vultures and powerups appear and the
 * scene scrolls left at speed 1. When time runs out, a coin flip chooses between two paths. One
 * advances the days and goes on to a faster vulture attack. The other shows the Just Deserts
 * survival unlock before the on-foot desert transition.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace WagonAdventure
{
    public class VultureAttackDesertScene : WagonScene
    {
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The vultures had dinner.";
        public const string TRANSITION_MESSAGE = "Afraid of running out of water, they traveled faster.";

        public const double SNAKE_P = 0.01;
        public const double VULTURE_P = 0.015;

        public const int TIME = 20;

        public const int MAX_DAYS = 10;
        private int counter;

        public VultureAttackDesertScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new DesertBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 2f / 3f + PlayArea.Max.X * 1f / 3f,
                PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f));

            Components.Add(new Snakes(this, SNAKE_P));
            Components.Add(new Vultures(this, VULTURE_P));
            Components.Add(new Powerups(this, 3));

            ScrollingVelocity = new Vector2(-1f, 0);

            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            // Any game over here ends the whole game, with no check of whether anyone survived.
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            counter = Math.Max(counter - 1, 0);
            // Only the timer matters here, and enemies still on screen do not keep the scene open.
            if (counter == 0)
            {
                if (Game.Random.Next(2) == 1)
                {
                    // Next(MAX_DAYS) + 1 adds 1 to 10 days.
                    EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                    string message = "Day " + EmigrantParty.Day + "\n ";

                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                    SwitchTo = new MessageScreen(Game, message,
                        new FastVultureAttackDesertScene(Game, EmigrantParty));
                }
                else
                {
                    // This branch shows no day message and leaves the day count unchanged.
                    SwitchTo = new SurvivalUnlockScreen(Game,
                        "Just Deserts",
                        new OnFootDesertTransitionScene(Game, EmigrantParty));
                }
            }
        }
    }
}
