/*
 * Builds and paints a cave setting for an action scene. The constructor shrinks the scene's play
 * area to leave a strip along the top of the display, then lines that strip with stalactites. Each
 * Update may spawn one more stalactite at the edge the scenery scrolls in from. Draw paints the
 * backgrounds first and then lets the base class draw the rest.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class CaveBackdrop : Backdrop
    {
        public const double STALACTITE_P = 0.025;
        public const float SKY_HEIGHT = 23f;

        public CaveBackdrop(ActionScene scene)
            : base(scene)
        {
            // The play area starts SKY_HEIGHT below the display top and is that much shorter, so
            // the stalactites hang in the strip above it.
            Scene.PlayArea = new BoundingRectangle(Game.DisplayArea.Min.X, Game.DisplayArea.Min.Y + SKY_HEIGHT, Game.DisplayArea.Width, Game.DisplayArea.Height - SKY_HEIGHT);

            float x;

            for (x = Game.DisplayArea.X; x < Game.DisplayArea.Max.X; x++)
            {
                // NextDouble is below 1, so this passes only in the top STALACTITE_P slice, giving
                // each candidate column about a 2.5% chance.
                if (Game.Random.NextDouble() > 1 - STALACTITE_P)
                {
                    BackgroundObject stalactite = new Stalactite(Scene, Vector2.Zero);
                    stalactite.MoveTo(new Vector2(x, Game.DisplayArea.Min.Y));
                    // Jumps past the stalactite just placed. The -1 cancels the loop's x++, so the
                    // next candidate column is the first one after it and stalactites in this loop
                    // never overlap.
                    x += stalactite.Bounds.Width - 1;
                    Scene.BackgroundObjects.Add(stalactite);
                }
            }
        }

        public override void Update(ControlState state)
        {
            // The chance per tick grows with scroll speed: at speed 1 it is 2.5%, and at speed 0
            // nothing spawns.
            if (Game.Random.NextDouble() > 1 - STALACTITE_P * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject stalactite = new Stalactite(Scene, Vector2.Zero);
                // Leftward or zero scrolling places it just past the right edge of the play area.
                // Rightward scrolling places it at x = -Width, so its right edge sits at 0.
                stalactite.MoveTo(new Vector2(Scene.ScrollingVelocity.X <= 0 ? Scene.PlayArea.Max.X : -stalactite.Bounds.Width, Game.DisplayArea.Min.Y));
                // A new stalactite is discarded if it would overlap any existing background
                // object.
                if (!Scene.BackgroundObjects.Any((os) => os.Bounds.Intersects(stalactite.Bounds)))
                {
                    Scene.BackgroundObjects.Add(stalactite);
                }
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Black fills the whole display and gray then covers only the play area, leaving the
            // top strip black, so the order of these two draws matters.
            spriteBatch.Draw(Game.SingleWhitePixel, Game.DisplayArea.Min, null, Microsoft.Xna.Framework.Color.Black, 0f, Vector2.Zero, new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height), SpriteEffects.None, 0);

            spriteBatch.Draw(Game.SingleWhitePixel, Scene.PlayArea.Min, null, Microsoft.Xna.Framework.Color.Gray, 0f, Vector2.Zero, new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height), SpriteEffects.None, 0);

            base.Draw(spriteBatch);
        }
    }
}
