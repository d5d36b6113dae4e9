/*
 * A full-screen backdrop that animates a colour pattern by rewriting a texture's pixels on the
 * CPU. The constructor widens the scene's play area to the whole display and keeps a copy of the
 * effect texture's pixels. The first Update recomputes every pixel. Each later Update recomputes
 * one quarter in rotation, then uploads the whole array back to the texture. Draw places the
 * texture at the screen origin.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class MushroomTripBackdrop : Backdrop
    {
        public const int UPDATES_PER_REFRESH = 4;

        private Texture2D screenEffect;
        private Color[] data;
        private int counter;

        public MushroomTripBackdrop(ActionScene scene) : base(scene)
        {
            Scene.PlayArea = new BoundingRectangle(
                Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y,
                Game.DisplayArea.Width, Game.DisplayArea.Height);
            screenEffect = Game.Content.Load<Texture2D>("Graphics/screeneffect");
            data = new Color[screenEffect.Bounds.Width * screenEffect.Bounds.Height];
            screenEffect.GetData<Color>(data);
            counter = 0;
        }

        public override void Update(ControlState state)
        {
            int start = 0;
            int end = data.Length;

            if (counter != 0)
            {
                // Selects the quarter for this update. For example, with 1000 pixels and counter
                // 5, 5 % 4 = 1 gives pixels 250 to 499. If the length is not a multiple of four,
                // the leftover last pixels are written only on the first update.
                start = (data.Length / UPDATES_PER_REFRESH) * ((counter) % UPDATES_PER_REFRESH);
                end = (data.Length / UPDATES_PER_REFRESH) * ((counter) % UPDATES_PER_REFRESH + 1);
            }

            for (int i = start; i < end; i++ )
            {
                // Offsets from the texture's centre, with Y increasing upward. Each colour depends
                // only on the angle around the centre and on the counter, so the pattern radiates
                // from the middle.
                int offsetX = i % screenEffect.Bounds.Width - screenEffect.Bounds.Width / 2;
                int offsetY = screenEffect.Bounds.Height / 2 - i / screenEffect.Bounds.Width;
                double angle = Math.Atan2(offsetY, offsetX);
                double r = 0.5 + Math.Cos(angle * 1024 + (counter * Math.PI * 2 / 340) * 2) * 0.5;
                double g = 0.5 + Math.Cos(angle * 2048 - (counter * Math.PI * 2 / 280) * 2) * 0.5;
                double b = 0.5 + Math.Sin(angle * 4096 + (counter * Math.PI * 2 / 320) * 2) * 0.5;
                // r, g and b lie in 0 to 1, so each channel stays between 128 and 191.
                data[i].R = (byte)(191 - r * 63);
                data[i].G = (byte)(191 - g * 63);
                data[i].B = (byte)(191 - b * 63);
            }

            counter++;
            screenEffect.SetData<Color>(data);
            
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(screenEffect, Vector2.Zero, Color.White);
        }
    }
}
