/*
 * Plays a 3-second wagon scene in which the wagon falls through the sky, with the view scrolling
 * and the rafting theme playing. When the countdown ends, the day advances by 1 to 10 and a coin
 * flip sends the party to an eagle or a crow falling scene, through a message. Losing always leads
 * to the game-over screen.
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
    public class IntroFallingScene : WagonScene {
        public const string SONG = "RaftingTheme";
        public const int LENGTH = 3; //required survival time in seconds
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon flying through the air.";
        public const string TRANSITION_MESSAGE_A = "Some eagles attacked the wagon.";
        public const string TRANSITION_MESSAGE_B = "The wagon passed through a flock of crows.";
        public const int MAX_DAYS = 10;
        private int countDown;

        public IntroFallingScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty) {
            Backdrop = new FallingBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            // This scene scrolls on Y only, at three times the horizontal rate used by the rafting
            // scenes. The backdrop's cloud spawn rate scales with this speed.
            ScrollingVelocity = new Vector2(0, -3); //make the scene automatically scroll "down"
            countDown = LENGTH * Game.TICKS_PER_SECOND;
            Song = SONG;
        }

        public override void GameOver() {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin() {
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0) {
                // Next(10) returns 0..9, so the day advances by 1 to 10.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                // There is no single member in this scene, so only the party's formatting is
                // applied after the day line.
                string gotoMessage = "Day " + EmigrantParty.Day + "\n ";
                if (Game.Random.Next(2) == 0) {
                    gotoMessage += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, gotoMessage, new EagleAttackFallingScene(Game, EmigrantParty));
                } else {
                    gotoMessage += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, gotoMessage, new CrowAttackFallingScene(Game, EmigrantParty));
                }
            }
        }
    }
}
