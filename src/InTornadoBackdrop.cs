/*
 * Paints a gray tornado interior across the whole display and fills it with wind lines. The
 * constructor scatters lines over every column. Update then spawns new ones at an edge, with a
 * chance tied to scroll speed. A wind line is kept only if it overlaps no existing background
 * object.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;

namespace WagonAdventure
{
    public class InTornadoBackdrop : Backdrop
    {
        public const double WIND_LINE_P = 0.05;

        public InTornadoBackdrop(ActionScene scene) : base(scene)
        {
            // The play area is the entire display.
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y, Game.DisplayArea.Width, Game.DisplayArea.Height);

            float x;
            float y;

            for (x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++)
            {
                // NextDouble lies in [0, 1), so this passes about 5% of the time; a 160-wide
                // display starts with about eight lines.
                if (Game.Random.NextDouble() > 1 - WIND_LINE_P)
                {
                    BackgroundObject wl = new WindLine(Scene, Vector2.Zero);
                    // The range keeps the whole line inside the display height.
                    y = (float)Game.Random.NextDouble() * (Game.DisplayArea.Height - wl.Bounds.Height);
                    y += Game.DisplayArea.Y;
                    wl.MoveTo(new Vector2(x, y));

                    if (!Scene.BackgroundObjects.Any(ol => ol.Bounds.Intersects(wl.Bounds)))
                    {
                        Scene.BackgroundObjects.Add(wl);
                    }
                }
            }
        }
 
        public override void Update(ControlState state)
        {
            float y;

            // The chance grows with speed: at speed 2 it is 10% per update, and from speed 20
            // upward every update tries.
            if (Game.Random.NextDouble() > 1 - WIND_LINE_P * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject wl = new WindLine(Scene, Vector2.Zero);
                y = (float)Game.Random.NextDouble() * (Game.DisplayArea.Height - wl.Bounds.Height);
                y += Game.DisplayArea.Y;
                // Lines start at the right edge when ScrollingVelocity.X is zero or negative, and
                // just beyond the left edge otherwise.
                wl.MoveTo(new Vector2((Scene.ScrollingVelocity.X <= 0) ? Game.DisplayArea.Max.X : (0 - wl.Bounds.Width), y));

                if (!Scene.BackgroundObjects.Any(ol => ol.Bounds.Intersects(wl.Bounds)))
                {
                    Scene.BackgroundObjects.Add(wl);
                }
            }
            

            base.Update(state);
        }
 

        public override void Draw(SpriteBatch spriteBatch)
        {
            // A single white pixel, scaled to the display size and tinted, fills the background
            // before base.Draw runs.
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, TornadoPlainsBackdrop.TORNADO_GRAY, 0, Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height), SpriteEffects.None, 0);

            base.Draw(spriteBatch);
        }
    }
}
