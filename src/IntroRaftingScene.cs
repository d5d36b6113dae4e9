/*
 * Runs the short first river stretch, where the wagon floats down the scrolling river for LENGTH
 * seconds. The player starts one third of the way across and halfway down. When the time runs out,
 * the day count goes up by one to MAX_DAYS days and a day banner leads into the boulder-dodging
 * river scene. GameOver shows the sinking message before the game-over screen.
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
    public class IntroRaftingScene : RaftingScene
    {
        public const int LENGTH = 3;

        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon sinking down into the river.";

        public const string TRANSITION_MESSAGE = "They had to avoid boulders as their wagon navigated rapids.";

        public const int MAX_DAYS = 3;

        int countDown;

        public IntroRaftingScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            Backdrop = new RaftingBackdrop(this);
            // A blend of the edges: with Min.X 0 and Max.X 300, x = 0 * 2/3 + 300 / 3 = 100.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3 + PlayArea.Max.X * 1.0f / 3, PlayArea.Min.Y * 1.0f / 2 + PlayArea.Max.Y * 1.0f / 2));
            ScrollingVelocity = new Vector2(-1, 0);

            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero, so after expiry each later call adds more days and builds the next
            // scene again.
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                // Next(3) gives 0 to 2, so 1 to 3 days are added.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                String message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new BoulderDodgingRaftingScene(Game, EmigrantParty));
            }
        }

    }
}
