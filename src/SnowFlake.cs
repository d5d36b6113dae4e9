/*
 * A falling-snow particle that picks one of two star textures at random and sizes its bounds to
 * match.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class SnowFlake : Percipitation
    {
        public const string               SPRITE_A = "Graphics/stara";
        public const string               SPRITE_B = "Graphics/starb";

        public SnowFlake(ActionScene scene, Vector2 position) : base(scene, scene.Game.SingleWhitePixel, position)
        {
            // Randomly select a snow sprite
            if (this.Game.Random.Next(2) == 1)
            {
                Sprite = this.Game.Content.Load<Texture2D>(SPRITE_A);
            }
            else
            {
                Sprite = this.Game.Content.Load<Texture2D>(SPRITE_B);
            }

            // The base got a single-pixel texture, so the bounds are rebuilt from the chosen
            // sprite's width and height.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
        }
    }
}
