/*
 * Adds a pink heart sprite on the front background layer. It scrolls with the scene while also
 * drifting on its own: it starts moving straight up and wanders randomly from there.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class PinkHeart : BackgroundObject
    {
        public const string SPRITE = "Graphics/pinkheart";
        private Vector2 velocity;
        private float VELOCITY_STD_DEV = .1f;

        public PinkHeart(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.FRONT)
        {
            ScrollWithScene = true;
            velocity = new Vector2(0, -1);
        }

        public override void Update(ControlState state)
        {
            // Adds Gaussian noise scaled by 0.1, then normalizes, so the heart always moves
            // exactly one unit per tick in a slowly wandering direction. The zero-length check
            // avoids normalizing a zero vector.
            velocity += Game.Random.GaussianRandomVector2() * VELOCITY_STD_DEV;
            if (velocity.Length() != 0f)
            {
                velocity.Normalize();
            }
            MoveBy(velocity);
            base.Update(state);
        }
    }
}
