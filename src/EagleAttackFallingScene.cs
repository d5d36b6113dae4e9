/*
 * Times a fall of the wagon through the sky while eagles spawn around it. The view scrolls
 * vertically, and countDown drops by one on each CheckForWin call. At zero the scene hands over to
 * AfterFallingTransitionScene, so surviving until then is the only win condition. GameOver shows a
 * fixed message, without party formatting, and ends the game.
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
    /// Eagles attack the wagon after it falls off a waterfall
    /// </summary>
    public class EagleAttackFallingScene : WagonScene
    {
        public const int LENGTH = 20;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The wagon eventually smashed " +
            "into the ground where the eagles picked at the remains.";

        public const double EAGLE_P = 0.02;

        private int countDown;

        public EagleAttackFallingScene(Game game, EmigrantParty emigrantParty)
            :
            base(game, emigrantParty)
        {
            Backdrop = new FallingBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            Components.Add(new Eagles(this, EAGLE_P));
            ScrollingVelocity = new Vector2(0f, -3f);

            // Counts frames, not seconds: about 20 seconds of falling.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Math.Max pins the count at zero, so it never goes negative. Once time is up, every
            // further call assigns the same transition again.
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                SwitchTo = new AfterFallingTransitionScene(Game, EmigrantParty);
            }
        }
    }
}
