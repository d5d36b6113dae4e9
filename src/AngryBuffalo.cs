/*
 * A buffalo whose horizontal velocity is the given speed plus a random offset from -0.25 up to,
 * but not including, 0.25.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class AngryBuffalo : Buffalo
    {
        public AngryBuffalo(ActionScene scene, Vector2 position, float speed)
            : base(scene, position)
        {
            Velocity = new Vector2(speed + (float)(0.5 * Game.Random.NextDouble()) - 0.25f, 0);
        }
    }
}
