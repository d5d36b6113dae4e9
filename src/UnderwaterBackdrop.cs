/*
 * An underwater backdrop: a sky strip SKY_HEIGHT pixels tall above a dark-blue water play area,
 * topped by a tiled, scrolling wave graphic. A sun, clouds, seaweed and bubbles are added as
 * background objects. The constructor shrinks the play area to sit below the sky and seeds weeds
 * and clouds across the screen. Update scrolls the waves, spawns new scenery at the edge the scene
 * scrolls in from, and releases bubbles from the player's top edge.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class UnderwaterBackdrop : Backdrop
    {
        public const string WAVE_GRAPHIC = "Graphics/waterwave";
        public const double WEED_P = .05;
        public const double BUBBLE_P = .05;
        public const double CLOUD_P = .025;
        public const float CLOUD_Y = 5;
        public const float CLOUD_SCROLL_SPEED_SCALE = .1f;
        public const float SKY_HEIGHT = 23;

        private Texture2D waterGraphic;
        private float waterOffset;

        public UnderwaterBackdrop(ActionScene scene)
            : base(scene)
        {
            Scene.PlayArea = new BoundingRectangle(
                Game.DisplayArea.Min.X,
                Game.DisplayArea.Min.Y + SKY_HEIGHT,
                Game.DisplayArea.Width,
                Game.DisplayArea.Height - SKY_HEIGHT);

            BackgroundObject s = new Sun(Scene, new Vector2(Game.DisplayArea.Width - 20, CLOUD_Y));
            Scene.BackgroundObjects.Add(s);

            waterGraphic = Game.Content.Load<Texture2D>(WAVE_GRAPHIC);
            // The starting offset is random within one texture width left of the display edge, so
            // the waves do not begin aligned.
            waterOffset = Game.DisplayArea.Min.X - (float)(Game.Random.NextDouble() * waterGraphic.Width);

            // Add weeds and clouds to backdrop initially.
            for (float x = Game.DisplayArea.Min.X; x < Game.DisplayArea.Max.X; x++)
            {
                // Each column has about a 5% chance of a weed and a 2.5% chance of a cloud. Each
                // is kept only if it overlaps no existing background object, the sun included.
                if (Game.Random.NextDouble() > .95)
                {
                    BackgroundObject weed = new Seaweed(Scene, Vector2.Zero);
                    weed.MoveTo(new Vector2(x, Scene.PlayArea.Max.Y - weed.Bounds.Height));
                    if (!Scene.BackgroundObjects.Any(ow => ow.Bounds.Intersects(weed.Bounds)))
                        Scene.BackgroundObjects.Add(weed);
                }

                if (Game.Random.NextDouble() > .975)
                {
                    BackgroundObject cloud = new Cloud(Scene, Vector2.Zero, CLOUD_SCROLL_SPEED_SCALE);
                    cloud.MoveTo(new Vector2(x, CLOUD_Y));
                    if (!Scene.BackgroundObjects.Any(oc => oc.Bounds.Intersects(cloud.Bounds)))
                        Scene.BackgroundObjects.Add(cloud);
                }
            }
        }

        public override void Update(ControlState state)
        {
            waterOffset += Scene.ScrollingVelocity.X;
            // Once a whole tile has scrolled past the left edge, the offset jumps right by one
            // width so the repeating pattern continues without a gap.
            if (waterOffset + waterGraphic.Width < Game.DisplayArea.Min.X)
                waterOffset += waterGraphic.Width;

            // The spawn chance per tick scales with scroll speed. At speed 1 a weed appears with
            // chance 0.05, and a still scene spawns none.
            if (Game.Random.NextDouble() > 1 - WEED_P * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject weed = new Seaweed(Scene, Vector2.Zero);
                weed.MoveTo(
                    new Vector2(
                        Scene.ScrollingVelocity.X > 0 ? 0 - weed.Bounds.Width : Scene.PlayArea.Max.X,
                        Scene.PlayArea.Max.Y - weed.Bounds.Height));

                if (!Scene.BackgroundObjects.Any(ot => ot.Bounds.Intersects(weed.Bounds)))
                    Scene.BackgroundObjects.Add(weed);
            }

            if (Game.Random.NextDouble() > 1 - .0025f * Scene.ScrollingVelocity.Length())
            {
                BackgroundObject cloud = new Cloud(Scene, Vector2.Zero, CLOUD_SCROLL_SPEED_SCALE);
                cloud.MoveTo(new Vector2(
                    Scene.ScrollingVelocity.X > 0 ? 0 - cloud.Bounds.Width : Scene.PlayArea.Max.X,
                    CLOUD_Y));

                if (!Scene.BackgroundObjects.Any(oc => oc.Bounds.Intersects(cloud.Bounds)))
                    Scene.BackgroundObjects.Add(cloud);
            }

            if (Game.Random.NextDouble() < BUBBLE_P)
            {
                // Bubbles start at a random x across the player's width and are centered half
                // their height above the player's top edge, so they sit just above it.
                float x = (float)Game.Random.NextDouble() * Scene.PlayerCharacter.Bounds.Width + Scene.PlayerCharacter.Bounds.X;
                Bubble b = new Bubble(Scene, Vector2.Zero);
                b.MoveCenterTo(new Vector2(
                    x,
                    Scene.PlayerCharacter.Bounds.Min.Y - b.Bounds.Height/2));
                Scene.BackgroundObjects.Add(b);
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Painted back to front: the whole display in sky blue, then the play area in dark
            // blue, then the wave tiles with their bottom on the line SKY_HEIGHT below the display
            // top.
            spriteBatch.Draw(
                Game.SingleWhitePixel,
                Game.DisplayArea.Min, null, Color.DodgerBlue, 0, Vector2.Zero,
                new Vector2(Game.DisplayArea.Width, Game.DisplayArea.Height),
                SpriteEffects.None, 0);
            spriteBatch.Draw(
                Game.SingleWhitePixel,
                Scene.PlayArea.Min, null, new Color(52, 52, 112), 0, Vector2.Zero,
                new Vector2(Scene.PlayArea.Width, Scene.PlayArea.Height),
                SpriteEffects.None, 0);

            Rectangle sourceRectangle = new Rectangle(0, 0, (int)Math.Ceiling(Game.DisplayArea.Width) + waterGraphic.Width, waterGraphic.Height);
            for (float waterX = Game.DisplayArea.Min.X + waterOffset;
                waterX < Game.DisplayArea.Max.X;
                waterX += waterGraphic.Width)
                spriteBatch.Draw(waterGraphic, new Vector2(waterX, Game.DisplayArea.Min.Y + SKY_HEIGHT - waterGraphic.Height), sourceRectangle, Color.White);
        }
    }
}
