/*
 * Background wreckage that scrolls with the scene. For its first EXPLODING_TICKS updates, it calls
 * Explode once per update with a count of 1 and EXPLOSION_POSITION_STD_DEV.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class ExplodingWreckage : TemporaryObject
    {
        public const float EXPLOSION_POSITION_STD_DEV = 5f;
        public const int EXPLODING_TICKS = 15;

        private int explodingCounter;

        public ExplodingWreckage(ActionScene scene, Texture2D sprite, Vector2 position) :
            base(scene, sprite, position, BackgroundObjectLayer.MIDDLE)
        {
            explodingCounter = EXPLODING_TICKS;
            ScrollWithScene = true;
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            // After 15 updates the counter rests at 0, and only the base update runs from then on.
            if (explodingCounter > 0)
            {
                Explode(1, EXPLOSION_POSITION_STD_DEV);
                explodingCounter--;
            }
        }
    }
}
