/*
 * Shows a full-screen texture whose pixels get random light-gray colors. The constructor gives the
 * play area the whole display, loads the texture and copies its pixels into data. The first Update
 * recolors every pixel and uploads the result.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace WagonAdventure
{
    public class GlitchBackdrop : Backdrop
    {
        Texture2D screenEffect;
        Color[] data;
        bool initialized;

        public GlitchBackdrop(ActionScene scene)
            : base(scene)
        {
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y, Game.DisplayArea.Width, Game.DisplayArea.Height);

            screenEffect = Game.Content.Load<Texture2D>("Graphics/screeneffect");
            // The array holds one Color per texel, width times height, so GetData can fill it in a
            // single call.
            data = new Color[screenEffect.Bounds.Width * screenEffect.Bounds.Height];
            screenEffect.GetData(data);

            initialized = false;
        }

        public override void Update(ControlState state)
        {
            // The recoloring runs only once, and the flag stays set for the backdrop's lifetime.
            if (!initialized)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    double r = Game.Random.NextDouble();
                    double g = Game.Random.NextDouble();
                    double b = Game.Random.NextDouble();

                    // r lies in [0,1), so each channel falls in 129..191: r=0 gives 191, r=0.5
                    // gives 159.5 cast to 159.
                    data[i].R = (byte)(191 - 63*r);
                    data[i].G = (byte)(191 - 63*g);
                    // Only R, G and B are replaced; each pixel keeps the alpha read from the
                    // texture.
                    data[i].B = (byte)(191 - 63*b);
                }
                initialized = true;
                // The texture is uploaded once after every pixel is changed, not once per pixel.
                screenEffect.SetData(data);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // A White tint leaves the generated colors unchanged.
            spriteBatch.Draw(screenEffect, Vector2.Zero, Color.White);
        }
    }
}
