/*
 * Runs the opening plains stretch of the journey. The wagon scrolls left for a fixed number of
 * ticks, counted down in CheckForWin. When the count runs out, a rare good-grass event may advance
 * the day and lead to a message and a good-grass plains scene. Otherwise play switches straight to
 * a disease plains scene.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class IntroPlainsScene : WagonScene
    {
        public const string SONG = "PlainsTheme";
        public const int LENGTH = 3;
        public const string GRASS_TRANSITION_MESSAGE = "They came across an area with plentiful good grass.  The oxen feasted.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon lost in the endless expanse of the plains.";
        public const int MAX_DAYS = 10;
        public const double GOOD_GRASS_P = .10;

        public IntroPlainsScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new PlainsBackdrop(this);
            // Centers the player one third of the way across the play area from the left, at half
            // its height.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2f / 3f + PlayArea.Max.X * 1f / 3f, PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f));
            ScrollingVelocity = new Vector2(-1, 0);
            // The countdown runs in ticks: LENGTH seconds times TICKS_PER_SECOND.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
            Song = SONG;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        private int countDown;

        public override void CheckForWin()
        {
            // Math.Max holds the count at zero, so once expired every later call takes the branch
            // below again.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                // The base chance of 10% is scaled by the wagon type's RareEventMultiplier.
                if (Game.Random.NextDouble() < GOOD_GRASS_P * EmigrantParty.WagonType.RareEventMultiplier)
                {
                    // Next(MAX_DAYS) + 1 adds between 1 and 10 days.
                    EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                    string message = "Day " + EmigrantParty.Day + "\n ";
                    message += EmigrantParty.FormatMessage(GRASS_TRANSITION_MESSAGE);
                    SwitchTo = new MessageScreen(Game, message, new GoodGrassPlainsScene(Game, EmigrantParty));
                }
                else
                {
                    // No message is shown on this path; the next scene opens directly.
                    SwitchTo = new DiseasePlainsScene(Game, EmigrantParty);
                }
            }            
        }
    }
}
