/*
 * Defines a text banner that blinks and beeps for TIME seconds and then removes itself. A counter
 * starts at ticks per second times TIME and drops by one each update, driving the beep, the blink
 * and the removal. The text is drawn in white over a black box one pixel larger on every side.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    class FlashingMessage : BackgroundObject
    {
        public const string BEEP_SOUND = "Sounds/beep";

        public const int FLICKER_PERIOD = 30;

        public const int TIME = 3; // in seconds

        private SoundEffect beepSound;

        private string message;

        private int counter;

        public FlashingMessage(ActionScene scene, Vector2 position, string message)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.FRONT)
        {
            this.message = message;

            this.ScrollWithScene = false;

            // Width is n character cells plus n-1 gaps between them; height is a single character
            // row.
            this.Bounds = new BoundingRectangle(this.Bounds.X, this.Bounds.Y, TextRenderer.CHARACTER_WIDTH * message.Length + TextRenderer.INTER_CHARACTER_WIDTH * (message.Length - 1), TextRenderer.CHARACTER_HEIGHT);

            this.counter = Game.TICKS_PER_SECOND * FlashingMessage.TIME;

            this.beepSound = this.Game.LoadSound(FlashingMessage.BEEP_SOUND);
        }

        public override void Update(ControlState state)
        {
            // Beeps whenever the counter is a whole number of seconds, including on the first
            // update, giving one beep per second.
            if (this.counter % Game.TICKS_PER_SECOND == 0)
            {
                this.Game.PlaySound(this.beepSound);
            }

            // Clamped so the counter never goes below zero; removal is flagged as soon as it
            // reaches zero.
            this.counter = Math.Max(this.counter - 1, 0);

            if (this.counter == 0)
            {
                this.Remove = true;
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Visible only when counter/30 is odd, so counts 30 to 59 show the text and 0 to 29
            // hide it, alternating every 30 updates.
            if (this.counter / FlashingMessage.FLICKER_PERIOD % 2 == 1)
            {
                spriteBatch.Draw(this.Game.SingleWhitePixel, new Rectangle((int)this.Bounds.Min.X - 1, (int)this.Bounds.Min.Y - 1, (int)this.Bounds.Width + 2, (int)this.Bounds.Height + 2), Color.Black);

                this.Game.TextRenderer.Draw(spriteBatch, this.Bounds.Min, Color.White, message);
            }
        }
    }
}
