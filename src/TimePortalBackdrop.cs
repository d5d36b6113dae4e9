/*
 * Renders an animated swirling colour pattern by rewriting a texture's pixels on the CPU and
 * uploading it each update. The play area is widened to the whole display. After a full first
 * pass, each update recomputes only one quarter of the pixels in rotation. The animation phase
 * still advances every update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class TimePortalBackdrop : Backdrop
    {
        /// <summary>
        /// Number of slices the pixel array is split into for staggered recomputation.
        /// </summary>
        public const int UPDATES_PER_REFRESH = 4;
        
        private Texture2D screenEffect;
        /// <summary>
        /// CPU copy of the texture's pixels, indexed row by row, edited and then uploaded with
        /// SetData.
        /// </summary>
        private Color[] data;
        /// <summary>
        /// Update count, used both as the animation phase and to pick the slice.
        /// </summary>
        private int counter;

        public TimePortalBackdrop(ActionScene scene) :
            base(scene)
        {
            Scene.PlayArea = new BoundingRectangle(
                Game.DisplayArea.Min.X,
                Game.DisplayArea.Min.Y,
                Game.DisplayArea.Width,
                Game.DisplayArea.Height);

            screenEffect = Game.Content.Load<Texture2D>("Graphics/screeneffect");
            data = new Color[screenEffect.Bounds.Width * screenEffect.Bounds.Height];
            // Reads the texture's initial pixels, so the alpha channel, which is never written,
            // keeps its loaded values.
            screenEffect.GetData<Color>(data);
            counter = 0;
        }

        public override void Update(ControlState state)
        {
            int begin = 0;
            int end = data.Length;
            // The first update fills every pixel. Later ones fill the slice counter mod 4. For
            // example, with 1000 pixels and counter 5, pixels 250 to 499 are recomputed.
            if (counter != 0)
            {
                begin = (data.Length / UPDATES_PER_REFRESH) * (counter % UPDATES_PER_REFRESH);
                end = (data.Length / UPDATES_PER_REFRESH) * ((counter % UPDATES_PER_REFRESH) + 1);
            }

            for (int i = begin; i < end; i++)
            {
                // Converts the row-major index to coordinates centred on the texture, with y
                // increasing upward.
                int x = i % screenEffect.Bounds.Width - screenEffect.Bounds.Width / 2;
                int y = screenEffect.Bounds.Height / 2 - i / screenEffect.Bounds.Width;

                double theta = Math.Atan2(y, x);

                double d = Math.Sqrt(x * x + y * y);

                // Each channel is a wave over distance and angle, shifted over time at a different
                // rate and direction, then mapped into [0, 1].
                double r = 0.5 + Math.Cos(d * 0.25 + theta + counter * Math.PI * 2.0 / 70.0) / 2.0;
                double g = 0.5 + Math.Cos(d * 0.5 + theta - counter * Math.PI * 2.0 / 50.0) / 2.0;
                double b = 0.5 + Math.Sin(d * 0.125 + theta - counter * Math.PI * 2.0 / 80.0) / 2.0;

                // Scaling by 127 caps each channel at half brightness.
                data[i].R = (byte)(127 * r);
                data[i].G = (byte)(127 * g);
                data[i].B = (byte)(127 * b);

            }

            counter++;
            // The whole array is uploaded every update, including the slices that were not
            // recomputed.
            screenEffect.SetData<Color>(data);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(screenEffect, Vector2.Zero, Color.White);
        }
    }
}
