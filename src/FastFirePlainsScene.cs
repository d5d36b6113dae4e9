/*
 * Runs a fifteen-second plains stage where the wagon dodges fires while scrolling at -2.0, twice
 * the speed used in FirePlainsScene. PlainsFire gets the same FIRE_P but a larger distance
 * threshold of 35. When the countdown in CheckForWin runs out, the scene switches straight to the
 * on-foot plains transition with no message.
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
    public class FastFirePlainsScene : WagonScene
    {
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The wagon turned to ash.";

        public const double FIRE_P = 0.5;
        /// <summary>
        /// Distance threshold handed to PlainsFire together with FIRE_P. The slower fire stage
        /// passes 30.
        /// </summary>
        public const double FIRE_DISTANCE_THRESHOLD = 35.0;

        public const int TIME = 15;

        private int counter;
        
        public FastFirePlainsScene(Game game, EmigrantParty emigrantParty)
            :base(game, emigrantParty)
        {
            Backdrop = new PlainsBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f, PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            Components.Add(new PlainsFire(this, FIRE_P, FIRE_DISTANCE_THRESHOLD));
            Components.Add(new Powerups(this, 3));

            ScrollingVelocity = new Vector2(-2.0f, 0.0f);

            // Fifteen seconds of ticks, counted down once per CheckForWin call.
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
                // Unlike most stages here, the next scene is set directly, with no MessageScreen
                // in between.
                SwitchTo = new OnFootPlainsTransitionScene(Game, EmigrantParty);
                
            }
        }
    }
}
