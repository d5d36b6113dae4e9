/*
 * Runs a short fall of the wagon through the air after it leaves a cliff, with the view scrolling
 * vertically and no spawners added by the constructor. When the countdown reaches zero, it
 * advances the day count and shows the river landing message. It then routes through the
 * FastWagonType unlock screen into EndFordingScene. GameOver shows a fixed, unformatted message
 * and ends the game.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Fall through the air after going over a cliff
    /// </summary>
    public class SpaceFallingScene : WagonScene
    {
        public const int LENGTH = 3;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon flying through the air.";

        public const string TRANSITION_MESSAGE = "By chance they landed in the same river they had jumped over days before.";

        public const int MAX_DAYS = 10;

        private int countDown;

        public SpaceFallingScene(Game game, EmigrantParty emigrantParty)
            :
            base(game, emigrantParty)
        {
            Backdrop = new FallingBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            ScrollingVelocity = new Vector2(0f, -3f);

            // 3 * Game.TICKS_PER_SECOND frames, which is a three-second fall.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero so the count cannot go negative.
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                // Adds 1 to MAX_DAYS days, so 1 to 10 and never zero.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                string message = "Day " + EmigrantParty.Day + "\n ";
                // Only the party formats this message, since no single member leads this scene.
                message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

                SwitchTo = new MessageScreen(Game, message, new WagonUnlockScreen(Game, new FastWagonType(Game), new EndFordingScene(Game, EmigrantParty)));
            }
        }
    }
}
