/*
 * Draws a volcano in the rear background layer that gives off smoke. It keeps a fixed screen
 * position, sizes its bounds to its sprite and is mirrored at random. Each Update has a SMOKE_P
 * chance to add a slow Smoke object at the top centre of its bounds to the scene's background
 * objects.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class Volcano : BackgroundObject
    {
        public const string SPRITE = "Graphics/volcano";
        public const double SMOKE_P = 0.25;
        public const float SMOKE_SPEED_MULTIPLIER = 0.1f;

        public Volcano(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.BACK)
        {
            ScrollWithScene = false;
            // Keeps the current X and Y and sets the width and height to the sprite's size.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
            // Next(2) == 1 mirrors about half of the volcanoes.
            FlipHorizontally = Game.Random.Next(2) == 1;
        }

        public override void Update(ControlState state)
        {
            // With SMOKE_P at 0.25, about one Update call in four adds smoke.
            if (Game.Random.NextDouble() < SMOKE_P)
            {
                Smoke smoke = new Smoke(Scene, Vector2.Zero, SMOKE_SPEED_MULTIPLIER);
                smoke.MoveCenterTo(new Vector2(Bounds.Center.X, Bounds.Min.Y));
                // The smoke takes the volcano's settings: no scrolling and the back layer.
                smoke.ScrollWithScene = false;
                smoke.Layer = BackgroundObjectLayer.BACK;
                Scene.BackgroundObjects.Add(smoke);
            }
        }
    }
}
