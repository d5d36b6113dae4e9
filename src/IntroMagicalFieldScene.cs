/*
 * Shows a short scrolling wagon stretch across a magical field and, after LENGTH seconds,
 * announces the unicorn ambush and switches to AngryUnicornMagicalFieldScene. Nothing here has to
 * be fought or reached; CheckForWin only counts down, and GameOver leads to the game-over screen.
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
    public class IntroMagicalFieldScene : WagonScene
    {
        public const int LENGTH = 3;
        public const string TRANSITION_MESSAGE = "It was a unicorn ambush.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended" +
            " there amongst the pretty flowers.";

        private int countDown;

        public IntroMagicalFieldScene(Game game,
            EmigrantParty emigrantParty) :
            base(game, emigrantParty)
        {
            Backdrop = new MagicalFieldBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            ScrollingVelocity = new Vector2(-1.0f, 0.0f);

            // LENGTH is in seconds and becomes a tick count that CheckForWin decrements once per
            // call.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamping at zero holds the counter at the end value, so the switch is reassigned on
            // every call after time runs out.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                string message = EmigrantParty.FormatMessage(
                    TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message,
                    new AngryUnicornMagicalFieldScene(Game,
                        EmigrantParty));
            }
        }

    }
}
