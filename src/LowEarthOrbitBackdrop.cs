/*
 * Draws a scrolling view of the planet seen from orbit behind an action scene. The constructor
 * makes the whole display the play area, loads three textures, picks random starting offsets for
 * the earth and cloud layers, and scatters stars into the scene's background objects. Update
 * scrolls the two layers at slightly different fractions of the scene's horizontal speed and wraps
 * them. Draw paints a black sky, then two side-by-side copies of each layer cut into vertical
 * strips to suggest curvature, then the curve texture over them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace WagonAdventure
{
    public class LowEarthOrbitBackdrop : Backdrop
    {
        public const string EARTH_GRAPHIC = "Graphics/leo";
        public const string CURVE_GRAPHIC = "Graphics/leocurve";
        public const string CLOUD_GRAPHIC = "Graphics/cloudcover";

        /// <summary>
        /// Splits the same 160-pixel span as CHUNKS into 11 symmetric strips (4 + 9 + ... + 9 + 4 =
        /// 160).
        /// </summary>
        public static readonly Rectangle[] FINER_CHUNKS = {
            new Rectangle(0,0,4,60),
            new Rectangle(4,0,9,60),
            new Rectangle(13,0,10,60),
            new Rectangle(23,0,13,60),
            new Rectangle(36,0,18,60),
            new Rectangle(54,0,52,60),
            new Rectangle(106,0,18,60),
            new Rectangle(124,0,13,60),
            new Rectangle(137,0,10,60),
            new Rectangle(147,0,9,60),
            new Rectangle(156,0,4,60)
            };

        //the below points match the photoshop files
        public static readonly Rectangle[] CHUNKS = {
            new Rectangle(0,0,28,60),
            new Rectangle(28,0,104,60),
            new Rectangle(132,0,28,60)};
       
        /// <summary>
        /// Chance per display column of trying to place a star; e.g. a 320-pixel-wide display gives
        /// about 16 attempts.
        /// </summary>
        public const double STAR_P = 0.05;

        Texture2D earthGraphic;
        Texture2D curveGraphic;
        Texture2D cloudGraphic;        

        Vector2 earthOffset;
        Vector2 cloudOffset;

        public LowEarthOrbitBackdrop(ActionScene scene) : base(scene)
        {
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X,Game.DisplayArea.Min.Y,Game.DisplayArea.Width,Game.DisplayArea.Height);
            earthGraphic = Game.Content.Load<Texture2D>(EARTH_GRAPHIC);
            cloudGraphic = Game.Content.Load<Texture2D>(CLOUD_GRAPHIC);
            curveGraphic = Game.Content.Load<Texture2D>(CURVE_GRAPHIC);

            // Both layers sit on the bottom edge of the display. Subtracting a random fraction of
            // the texture width starts each layer partway through, in the range (Min.X - width,
            // Min.X].
            earthOffset = new Vector2(Game.DisplayArea.Min.X,Game.DisplayArea.Max.Y-earthGraphic.Height);
            earthOffset.X = earthOffset.X - (float)(Game.Random.NextDouble() * earthGraphic.Width);
            cloudOffset = new Vector2(Game.DisplayArea.Min.X, Game.DisplayArea.Max.Y - cloudGraphic.Height);
            cloudOffset.X = cloudOffset.X - (float)(Game.Random.NextDouble() * cloudGraphic.Width);


            for (float i = Game.DisplayArea.X; i < Game.DisplayArea.Max.X; i++)
            {
                // NextDouble() > 0.95 holds about 5% of the time.
                if (Game.Random.NextDouble() > 1 - STAR_P)
                {
                    BackgroundObject star = new Star(Scene, Vector2.Zero);

                    // Keeps each star fully above the earth layer, with room left for the curve
                    // texture's height.
                    float y = (float)Game.Random.NextDouble() * (Game.DisplayArea.Height - earthGraphic.Height - curveGraphic.Height - star.Bounds.Height);
                    y += Game.DisplayArea.Min.Y;

                    star.MoveTo(new Vector2(i, y));

                    // A star that overlaps any existing background object, including stars from
                    // nearby columns, is dropped rather than moved.
                    if (!Scene.BackgroundObjects.Any(os=>os.Bounds.Intersects(star.Bounds)))
                        Scene.BackgroundObjects.Add(star);
                }
            }

        }

        public override void Update(ControlState state)
        {
            // The earth moves at 0.09 and the clouds at 0.1 of the scene's scroll speed, giving
            // slight parallax. Once the first copy lies wholly left of the display, it jumps right
            // by one texture width to where the second copy was. Wrapping only checks the left
            // edge.
            earthOffset.X += Scene.ScrollingVelocity.X * 0.09f;
            if (earthOffset.X + earthGraphic.Width < Game.DisplayArea.Min.X)
            {
                earthOffset.X += earthGraphic.Width;
            }

            cloudOffset.X += Scene.ScrollingVelocity.X * 0.1f;
            if (cloudOffset.X + cloudGraphic.Width < Game.DisplayArea.Min.X)
            {
                cloudOffset.X += cloudGraphic.Width;
            }

            base.Update(state);
        }

        private void DrawCurvedSurface(Texture2D graphic, Vector2 offset, SpriteBatch spriteBatch)
        {         
            // Each strip in CHUNKS is a fixed screen column range, and the texture is sampled at
            // that column minus the layer offset; e.g. offset.X = -50 samples texture columns 50
            // to 77 for the first strip.
            for (int i = 0; i < CHUNKS.Length; i++)
            {
                Rectangle sourceRect = new Rectangle((int)(CHUNKS[i].X - Math.Round(offset.X)),
                                                      CHUNKS[i].Y, CHUNKS[i].Width, CHUNKS[i].Height);

                int move = 0;
                // Clips the left side: columns before the texture start are skipped, and the draw
                // position moves right by the same amount. E.g. with a copy at offset 150, strip 2
                // starts at source -18, so it draws texture columns 0 to 9 at screen x 150.
                if (sourceRect.X < 0)
                {
                    move = -sourceRect.X;
                    sourceRect.X = 0;
                    sourceRect.Width -= move;
                }

                // Clips the right side so no strip reads past the texture's width.
                if (sourceRect.X + sourceRect.Width > graphic.Width)
                {
                    sourceRect.Width -= (sourceRect.X + sourceRect.Width - graphic.Width);
                }

                // Strips clipped down to nothing are skipped.
                if (sourceRect.Width > 0)
                {
                    // With three strips, CHUNKS.Length / 2 is 1, giving drops of 1, 0 and 1
                    // pixels. The middle strip sits highest and the outer strips sag by one pixel.
                    int curve = Math.Abs(CHUNKS.Length / 2 - i);
                    spriteBatch.Draw(graphic, new Vector2(CHUNKS[i].X + move, offset.Y + curve), sourceRect, Color.White);
                }
            }      

           
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Stretches a single white pixel to the display size and tints it black to clear the
            // sky.
            spriteBatch.Draw(Game.SingleWhitePixel,
                            Game.DisplayArea.Min, 
                            null, 
                            Color.Black, 
                            0, 
                            Vector2.Zero, //origin 
                            new Vector2(Game.DisplayArea.Width,Game.DisplayArea.Height),//scale
                            SpriteEffects.None, 
                            0);
            DrawCurvedSurface(earthGraphic, earthOffset,spriteBatch);
            // A second copy one texture width to the right fills what the first copy leaves
            // uncovered after scrolling.
            DrawCurvedSurface(earthGraphic, earthOffset + new Vector2(earthGraphic.Width,0),spriteBatch);

            DrawCurvedSurface(cloudGraphic, cloudOffset, spriteBatch);
            DrawCurvedSurface(cloudGraphic, cloudOffset + new Vector2(cloudGraphic.Width, 0), spriteBatch);

            // The curve texture goes over both layers, one pixel above the earth layer's top, and
            // base.Draw runs after it.
            spriteBatch.Draw(curveGraphic, new Vector2(Game.DisplayArea.Min.X, earthOffset.Y - 1), Color.White);

            base.Draw(spriteBatch);
        }
    }
}
