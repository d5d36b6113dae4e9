/*
 * Defines a short-lived piece of a corpse that shows one rectangle of a sprite sheet, flies off in
 * a random direction and quickly comes to a stop. The chunk rectangle fixes both the object's size
 * and the source region drawn, and fire chunks are tinted black. Each update moves by the
 * velocity, halves it, and pushes the chunk back down if it has risen above the play area.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class CorpseChunk : TemporaryObject
    {
        public const int INITIAL_SPEED = 3; // pixels per millisecond

        /// <summary>
        /// Used as a multiplier each update, so a step of 3 becomes 1.5, then 0.75, and so on;
        /// total travel approaches twice the first step.
        /// </summary>
        public const float SLOW_DOWN_FACTOR = 0.5f; // percent 

        private Vector2 velocity;

        private BoundingRectangle chunk;

        public CorpseChunk(ActionScene scene, Texture2D sprite, Vector2 position, BoundingRectangle chunk, bool fire)
            : base(scene, sprite, position, BackgroundObjectLayer.MIDDLE)
        {
            this.chunk = chunk;

            this.Tint = fire ? Color.Black : Color.White;

            this.ScrollWithScene = true;

            this.FlipHorizontally = this.Game.Random.Next(2) == 1;
            this.FlipVertically = this.Game.Random.Next(2) == 1;

            // Keeps the position but sizes the bounds to the chunk, so the object's extent matches
            // the source rectangle it draws.
            this.Bounds = new BoundingRectangle(this.Bounds.X, this.Bounds.Y, this.chunk.Width, this.chunk.Height);

            // A Gaussian random vector scaled by INITIAL_SPEED sets both direction and initial
            // magnitude.
            this.velocity = CorpseChunk.INITIAL_SPEED * this.Game.Random.GaussianRandomVector2();
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            this.MoveBy(this.velocity);
            this.velocity.X *= CorpseChunk.SLOW_DOWN_FACTOR;
            this.velocity.Y *= CorpseChunk.SLOW_DOWN_FACTOR;

            // Clamps only when the play area's top edge lies below the display's top edge;
            // otherwise the chunk may rise freely.
            if (this.Bounds.Min.Y < this.Scene.PlayArea.Min.Y && this.Scene.PlayArea.Min.Y > this.Game.DisplayArea.Min.Y)
            {
                this.MoveBy(new Vector2(0, this.Scene.PlayArea.Min.Y - this.Bounds.Min.Y));
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The source rectangle is the chunk rounded to whole pixels. Scale is bounds size over
            // chunk size, rounded, which is 1 while the bounds keep the size set in the
            // constructor.
            spriteBatch.Draw(this.Sprite, this.Bounds.Min, new Rectangle?(new Rectangle((int)Math.Round(this.chunk.X), (int)Math.Round(this.chunk.Y), (int)Math.Round(this.chunk.Width), (int)Math.Round(this.chunk.Height))), this.Tint, 0, Vector2.Zero, new Vector2((float)Math.Round(this.Bounds.Width / this.chunk.Width), (float)Math.Round(this.Bounds.Height / this.chunk.Height)), this.GetSpriteEffects(), 0);    
        }
    }
}
