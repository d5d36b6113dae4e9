/*
 * Shows the wagon resting on the plains among good grass for a short fixed time, then raises the
 * oxen's speed and moves the story on. The constructor scatters shrubs without overlaps.
 * CheckForWin counts down TIME seconds of ticks, then scales the wagon type's speed and switches
 * to AfterGoodGrassPlainsScene through a message.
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
    /// Oxen eat some good grass
    /// </summary>
    public class GoodGrassPlainsScene : ActionScene
    {
        public const string TRANSITION_MESSAGE = "The oxen seemed to move more quickly after eating well.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";

        public const int TIME = 3;
        public const int GOOD_GRASS_COUNT = 30;

        private int counter;

        public GoodGrassPlainsScene(Game game, EmigrantParty emigrantParty)
            :
            base(game, emigrantParty)
        {
            // This scene builds its own PeacefulWagon as the player character before placing it at
            // the centre.
            PlayerCharacter = new PeacefulWagon(this, Vector2.Zero);
            Backdrop = new PlainsBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            counter = TIME * Game.TICKS_PER_SECOND;

            // Makes up to GOOD_GRASS_COUNT attempts. A shrub whose Bounds hit any existing
            // background object is dropped rather than moved, so fewer than 30 may appear.
            for (int i = 0; i < GOOD_GRASS_COUNT; i++)
            {
                Shrub shrub = new Shrub(this, Vector2.Zero);
                PlaceInPlayArea(shrub);
                if (!BackgroundObjects.Any((os) => os.Bounds.Intersects(shrub.Bounds)))
                {
                    this.BackgroundObjects.Add(shrub);
                }
            }
        }

        public override void GameOver()
        {
            string message = EmigrantParty.FormatMessage(GAME_OVER_MESSAGE);
            SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            counter = Math.Max(counter - 1, 0);

            if (counter == 0)
            {
                // Multiplies by 1.5 and then caps at 2: a speed of 1 becomes 1.5, while 1.5
                // becomes 2.25 and is cut to 2. The change is stored on the wagon type, so it
                // outlasts this scene.
                EmigrantParty.WagonType.Speed = 1.5f * EmigrantParty.WagonType.Speed;
                EmigrantParty.WagonType.Speed = Math.Min(EmigrantParty.WagonType.Speed, 2f);

                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new AfterGoodGrassPlainsScene(Game, EmigrantParty));
            }
        }
    }
}
