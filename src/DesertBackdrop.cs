/*
 * Builds a desert scene. The constructor shrinks the scene's play area to leave a sky band at the
 * top, adds a sun, and seeds buttes and cacti across the screen width, each standing on the play
 * area's top edge. Each Update then randomly spawns more buttes and cacti at the edge the scenery
 * scrolls in from, at a rate that grows with scrolling speed, before the base class updates. Draw
 * paints the sky and ground as stretched single pixels before the base class draws the objects.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class DesertBackdrop : Backdrop
    {
        public const double BUTTE_P = 0.005;
        public const float SKY_HEIGHT = 30.0f;
        public const double CACTUS_P = 0.025;

        public DesertBackdrop(ActionScene scene, float skyHeight) : base(scene)
        {
            // The play area starts skyHeight below the display top, so with the default 30 and a
            // display starting at Y 0, play runs from Y 30 to the display bottom.
            Scene.PlayArea = new BoundingRectangle(
                Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y + skyHeight,
                Game.DisplayArea.Width, Game.DisplayArea.Height - skyHeight);
            
            BackgroundObject sun = new Sun(Scene, new Vector2(Game.DisplayArea.Width-20, 5));
            Scene.BackgroundObjects.Add(sun);
            BackgroundObject butte;
            BackgroundObject cactus;

            // A hit on a column (about 0.5%, matching BUTTE_P) places a butte on the ground line.
            // The x jump plus the loop's x++ skips its full width, so buttes in this pass never
            // overlap.
            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++)
            {
                if (Game.Random.NextDouble() > 0.995)
                {
                    butte = new Butte(Scene, Vector2.Zero);
                    butte.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y - butte.Bounds.Height));
                    x += (butte.Bounds.Width) - 1;
                    Scene.BackgroundObjects.Add(butte);
                }
            }

            // This is the same scan for cacti at about 2.5% per column, but it ignores the buttes,
            // so a cactus may stand in front of one.
            for (float x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++)
            {
                if (Game.Random.NextDouble() > 0.975)
                {
                    cactus = new Cactus(Scene, Vector2.Zero);
                    cactus.MoveTo(new Vector2(x, Scene.PlayArea.Min.Y - cactus.Bounds.Height));
                    x += (cactus.Bounds.Width) - 1;
                    Scene.BackgroundObjects.Add(cactus);
                }
            }
        }

        public DesertBackdrop(ActionScene scene)
            : this(scene, SKY_HEIGHT)
        { }

        public override void Update(ControlState state)
        {
            // The chance per update is BUTTE_P times scroll speed, so a speed of 2 gives 1%, and a
            // speed of zero makes the threshold 1.0, which NextDouble never exceeds.
            if (Game.Random.NextDouble() > 1.0 - BUTTE_P * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject butte = new Butte(Scene, Vector2.Zero);
                // A scroll X of zero or less spawns at the right edge of the play area; a positive
                // X spawns just off the left edge.
                butte.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0.0f ? Scene.PlayArea.Max.X : -butte.Bounds.Width, 
                    Scene.PlayArea.Min.Y - butte.Bounds.Height));
                
                // The new butte is dropped if it would overlap an existing butte.
                if (!Scene.BackgroundObjects.Any(ob => ob is Butte && ob.Bounds.Intersects( butte.Bounds)))
                {
                    Scene.BackgroundObjects.Add(butte);
                }
            }

            if (Game.Random.NextDouble() > 1.0 - CACTUS_P * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject cactus = new Cactus(Scene, Vector2.Zero);
                cactus.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0.0f ? Scene.PlayArea.Max.X : -cactus.Bounds.Width, Scene.PlayArea.Min.Y - cactus.Bounds.Height));
                // The new cactus is dropped when it overlaps any background object, not only other
                // cacti.
                if (!Scene.BackgroundObjects.Any(ot => ot.Bounds.Intersects(cactus.Bounds)))
                {
                    Scene.BackgroundObjects.Add(cactus);
                }
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // draw the sky
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, Color.DodgerBlue,
                0.0f, Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
                SpriteEffects.None, 0.0f);

            //draw the dirt
            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null, Color.PaleGoldenrod,
                0.0f, Vector2.Zero, new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
                SpriteEffects.None, 0.0f);

            // This runs after both fills so background objects appear over the sky and dirt.
            base.Draw(spriteBatch);
        }
    }
}
