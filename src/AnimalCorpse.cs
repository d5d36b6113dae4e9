using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;


namespace WagonAdventure {
    /// <summary>
    /// An animal carcass food powerup that falls to the ground.
    /// </summary>
    public class AnimalCorpse : FoodPowerup {
        /// <summary>
        /// The maximum speed at which the carcass falls.
        /// </summary>
        public const float TERMINAL_VELOCITY = 2f;
        /// <summary>
        /// Extra downward speed from falling; it is reset to zero once the carcass reaches the play
        /// area.
        /// </summary>
        private Vector2 gravityVelocity;
        // Bool for rendering burnt animals in black.
        private bool fire;
        /// <summary>
        /// Creates a new carcass.
        /// </summary>
        public AnimalCorpse(ActionScene scene, Texture2D sprite, Vector2 position, bool faceLeft, int amount, bool fire)
            : base(scene, sprite, position, amount) {
            this.fire = fire;
            // The carcass is drawn upside down; facing right also mirrors it.
            FlipVertically = true;
            if (!faceLeft)
                FlipHorizontally = true;
            gravityVelocity = Vector2.Zero;
        }

        public override void Update(ControlState state) {
            base.Update(state);
            // While its top is above the play area it speeds up by 0.5 each frame up to 2, so it
            // takes 4 frames to reach TERMINAL_VELOCITY.
            if (Bounds.Min.Y < Scene.PlayArea.Min.Y) {
                gravityVelocity += new Vector2(0f, .5f);
                gravityVelocity.Y = Math.Min(gravityVelocity.Y, TERMINAL_VELOCITY);
                MoveBy(gravityVelocity);
            } else {
                gravityVelocity = Vector2.Zero;
            }
        }

        // Scales the sprite by a whole factor so that it fills the bounds.
        public override void Draw(SpriteBatch spriteBatch) {            
            // The scale is the bounds size over the sprite size, rounded. If Bounds is in integers
            // the division cuts off first, so 31 over 16 gives 1, not 2.
            spriteBatch.Draw(Sprite, Bounds.Min, null, fire ? Color.Black : Color.White, 0f, Vector2.Zero,
                new Vector2((float)Math.Round((Bounds.Width/Sprite.Width)),(float)Math.Round((Bounds.Height/Sprite.Height))),
                GetSpriteEffects(), 0f);
        }
    }
}
