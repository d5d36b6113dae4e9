/*
 * Plays a wagon scene in a mountain pass: avalanche debris, boulders and powerups spawn while the
 * view scrolls left. Surviving 15 seconds always leads, through a message, into the falling intro
 * scene. Losing always leads to the game-over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure {
    public class DebrisDodgingAvalancheMountainPassScene : WagonScene {
        public const int LENGTH = 15; //required survival time in seconds
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon smashed to pieces.";
        public const string TRANSITION_MESSAGE = "Distracted by the avalanche, they accientally drove off a cliff.";
        public const int DEBRIS_PERIOD = 90, DEBRIS_PERIOD_NOISE = 30;
        /// <summary>
        /// BOULDER_P and BOULDER_DISTANCE_THRESHOLD are passed unchanged to the Avalanche
        /// component, and the two debris values go to AvalancheDebris.
        /// </summary>
        public const double BOULDER_P = .1;
        public const double BOULDER_DISTANCE_THRESHOLD = 45;
        private int countDown;

        public DebrisDodgingAvalancheMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty) {
            Backdrop = new MountainPassBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X * 2 / 3) + (PlayArea.Max.X * 1 / 3), (PlayArea.Min.Y * 1 / 2) + (PlayArea.Max.Y * 1 / 2)));
            Components.Add(new AvalancheDebris(this, DEBRIS_PERIOD, DEBRIS_PERIOD_NOISE));
            Components.Add(new Avalanche(this, BOULDER_P, BOULDER_DISTANCE_THRESHOLD));
            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Vector2(-1, 0); //make the scene automatically scroll "left"
            // The countdown is kept in ticks: 15 seconds times TICKS_PER_SECOND.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver() {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin() {
            // The countdown is clamped at zero; once it expires, the single transition (there is
            // no random branch) is queued.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0) {
                string gotoMessage = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, gotoMessage, new IntroFallingScene(Game, EmigrantParty));
            }
        }
    }
}
