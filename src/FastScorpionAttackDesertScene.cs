/*
 * Timed desert stage. The constructor sets a desert backdrop, places the player, adds snake, giant
 * scorpion and powerup components, and scrolls the scene left at two units per update. CheckForWin
 * counts down TIME seconds worth of ticks, then switches to an unlock screen that leads to the
 * on-foot desert scene. GameOver shows a message, then the game-over screen.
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
    public class FastScorpionAttackDesertScene : WagonScene
    {
        public const string GAME_OVER_MESSAGE = "Their journey ended there, their wagon lost in the endless sea of sand.";
        public const double SNAKE_P = 0.005;
        public const double SCORPION_P = 0.005;
        public const int TIME = 20;
        private int counter;

        public FastScorpionAttackDesertScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new DesertBackdrop(this);
            // Puts the player's center one third of the way across the play area from its left
            // edge, and halfway down.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3, PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));
            Components.Add(new Snakes(this, SNAKE_P));
            Components.Add(new GiantScorpions(this, SCORPION_P));
            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Vector2(-2, 0);
            counter = Game.TICKS_PER_SECOND * TIME;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The counter stays at zero once reached, so SwitchTo is set again on every call after
            // time runs out.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                SwitchTo = new SurvivalUnlockScreen(Game, "Just Deserts", new OnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }
    }
}
