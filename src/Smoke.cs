/*
 * A smoke puff on the front background layer that wanders upward in a random walk. The constructor
 * picks one of four textures with random flips and starts the heading straight up. Each Update
 * nudges the heading and moves the puff at a constant speed set by speedMultiplier.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace WagonAdventure
{
    class Smoke : BackgroundObject
    {
        private Vector2 velocity;
        private float speedMultiplier;

        public const string SPRITE_A = "Graphics/smokea";
        public const string SPRITE_B = "Graphics/smokeb";
        public const string SPRITE_C = "Graphics/smokec";
        public const string SPRITE_D = "Graphics/smoked";

        public Smoke(ActionScene scene, Vector2 position)
            : this(scene, position, 1f)
        { }

        /// <summary>
        /// Spread of the random nudge added to the heading each tick.
        /// </summary>
        private float VELOCITY_STD_DEV = .025f;

        public Smoke(ActionScene scene, Vector2 position, float speedMultiplier)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.FRONT)
        {
            this.speedMultiplier = speedMultiplier;

            switch (Game.Random.Next(4))
            {
                case 0:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
                    break;
                case 1:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
                    break;
                case 2:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_C);
                    break;
                case 3:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_D);
                    break;
            }

            // Rebuilds Bounds from the chosen texture's size while keeping its position.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);

            ScrollWithScene = true;
            FlipHorizontally = Game.Random.Next(2) == 1;
            FlipVertically = Game.Random.Next(2) == 1;

            velocity = new Vector2(0, -1);
        }

        public override void Update(ControlState state)
        {
            // After the Gaussian nudge is added, the vector is renormalized. The direction drifts
            // while each step stays exactly speedMultiplier long, and the zero check avoids
            // normalizing a zero vector.
            velocity += Game.Random.GaussianRandomVector2() * VELOCITY_STD_DEV;
            
            if (velocity.Length() != 0)
                velocity.Normalize();

            MoveBy(velocity * speedMultiplier);

            base.Update(state);
        }
    }
}
