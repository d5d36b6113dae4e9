/*
 * A mountain-pass version of the disease scene that sets the backdrop, the start position and a
 * leftward scroll. When it switches scenes, it advances the day and leads through a message into
 * HuntingMountainPassScene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class DiseaseMountainPassScene : DiseaseScene
    {
        public const string TRANSITION_MESSAGE = "Food supplies were dwindling, so they hunted.";

        public DiseaseMountainPassScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new MountainPassBackdrop(this);

            // Puts the player one third of the way across the play area and halfway down.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            ScrollingVelocity = new Vector2(-1, 0.0f);
        }

        public override void SwitchScenes()
        {            
            // Uses the inherited MAX_DAYS; the day moves forward by 1 to MAX_DAYS before the
            // message is built.
            EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
            string message = "Day " + EmigrantParty.Day + "\n ";
            message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
            SwitchTo = new MessageScreen(Game, message, new HuntingMountainPassScene(Game, EmigrantParty));
        }
    }
}
