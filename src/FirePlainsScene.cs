/*
 * Runs a ten-second burning-plains wagon stage, then branches at random into one of two follow-up
 * stages. When CheckForWin's countdown reaches zero, it draws 0 or 1. One value shows the buffalo
 * message before BuffaloOnFirePlainsScene. The other shows the smoke message before
 * FastFirePlainsScene, which scrolls at twice this speed. GameOver shows a fixed message and the
 * game-over screen.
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
    public class FirePlainsScene : WagonScene
    {
        public const string TRANSITION_MESSAGE_A = "Some of the buffalo caught on fire.";
        public const string TRANSITION_MESSAGE_B = "The smoke was suffocating, so they hurried to escape the fire.";

        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The wagon was quickly consumed by the flames.";

        public const double FIRE_P = 0.5;
        /// <summary>
        /// Distance threshold passed to PlainsFire. FastFirePlainsScene uses 35.
        /// </summary>
        public const double FIRE_DISTANCE_THRESHOLD = 30.0;

        public const int TIME = 10;

        private int counter;
        
        public FirePlainsScene(Game game, EmigrantParty emigrantParty)
            :base(game, emigrantParty)
        {
            Backdrop = new PlainsBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f, PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            Components.Add(new PlainsFire(this, FIRE_P, FIRE_DISTANCE_THRESHOLD));
            Components.Add(new Powerups(this, 3));

            ScrollingVelocity = new Vector2(-1.0f, 0.0f);

            // Ten seconds of ticks.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero, so once the countdown ends, each later call draws a new branch
            // again.
            counter = Math.Max(counter - 1, 0);

            if (counter == 0)
            {
                string message;

                // Next(2) returns 0 or 1. A result of 1 picks the buffalo branch, and 0 picks the
                // smoke branch.
                if (Game.Random.Next(2) == 1)
                {
                    // Only the party's formatting is applied, since this wagon stage has no single
                    // member on foot.
                    message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, message, new BuffaloOnFirePlainsScene(Game, EmigrantParty));
                }
                else
                {
                    message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, message, new FastFirePlainsScene(Game, EmigrantParty));
                }
            }
        }
    }
}
