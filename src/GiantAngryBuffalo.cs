/*
 * A GlitchBuffalo drawn with the giant sprite and given a horizontal speed near the one passed in.
 * The speed gets uniform jitter in [-0.25, 0.25), so a speed of -2 gives between -2.25 and -1.75.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class GiantAngryBuffalo : GlitchBuffalo
    {
        public const string GIANT_SPRITE = "Graphics/giantbuffalo";
        public GiantAngryBuffalo(ActionScene scene, Vector2 position, float speed)
            : base(scene, position)
        {
            Velocity = new Vector2(speed + (float)(0.5 * Game.Random.NextDouble()) - 0.25f, 0);
            // Replaces the base sprite and resizes the bounds to it, keeping the position.
            Sprite = Game.Content.Load<Texture2D>(GIANT_SPRITE);
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);

        }
    }
}
