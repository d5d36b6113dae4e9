/*
 * An on-screen timer that counts Update calls, draws Game.FormatTime of the count in white, and
 * plays a beep at each full minute.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Shows time spent in scene
    /// </summary>
    class SurvivalModeCounter : BackgroundObject
    {
        public const string BEEP_SOUND = "Sounds/beep";


        /// <summary>
        /// Loaded once in the constructor and reused for every beep.
        /// </summary>
        private SoundEffect beepSound;

        private int counter;


        public SurvivalModeCounter(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.FRONT)
        {
            ScrollWithScene = false;

            // set bounds
            int length = Game.FormatTime(0).Length;
            // Sized from the length of FormatTime(0): n characters plus n-1 gaps. For 5 characters
            // the width is 5 character widths plus 4 gaps.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, 
                                           TextRenderer.CHARACTER_WIDTH * length + TextRenderer.INTER_CHARACTER_WIDTH * (length - 1), 
                                           TextRenderer.CHARACTER_HEIGHT);

            counter = 0;
            beepSound = Game.LoadSound(SurvivalModeCounter.BEEP_SOUND);
        }

        public int Counter
        {
            get { return counter; }
        }

        public override void Update(ControlState state)
        {
            // play sound every minute
            if (counter != 0 && (counter % (60 * Game.TICKS_PER_SECOND) == 0))
                Game.PlaySound(beepSound);

            // The beep test runs before the increment and skips zero. At 60 ticks per second the
            // first beep comes at count 3600, not at the start.
            counter++;
            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            string message = Game.FormatTime(counter);
            Game.TextRenderer.Draw(spriteBatch, Bounds.Min, Color.White, message);
        }
    }
}
