/*
 * Runs a short wagon scene inside a time portal with no enemies or powerups added. After TIME
 * seconds' worth of CheckForWin calls, it shows the landing message and moves on to the intro
 * highway scene. GameOver always goes to the game over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace WagonAdventure
{
    public class TimePortalScene : WagonScene
    {
        public const string TRANSITION_MESSAGE = "When the lights faded they landed on a strange trail made of rock.  They continued forward.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The wagon continued falling through the swirling lights.";
        public const int TIME = 3;

        private int counter;

        public TimePortalScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new TimePortalBackdrop(this);

            // Taking half of Min plus half of Max on each axis puts the player at the middle of
            // the play area.
            PlayerCharacter.MoveCenterTo(new Vector2(
                     PlayArea.Min.X * 1f / 2f + PlayArea.Max.X * 1f / 2f,
                     PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f));

            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            // The game over message is shown as is, without going through FormatMessage.
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // The clamp keeps the counter at zero, so the switch is set again on any later call.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message,
                    new IntroHighwayScene(Game, EmigrantParty));
            }
        }
    }
}
