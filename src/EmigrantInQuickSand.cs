using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /*
     * An emigrant stuck in quicksand, moving only a fraction of his normal speed
     */
    public class EmigrantInQuickSand : EmigrantOnFoot
    {
        public const float SLOW_FACTOR = .1f;

        public EmigrantInQuickSand(ActionScene scene, Vector2 position, PartyMember partyMember)
            : base(scene, position, partyMember)
        {
            Renderer = new EmigrantInQuickSandRenderer(Game.Content);
            // The hitbox shrinks to 3 by 5 while stuck.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, 3, 5);
        }

        public override void Update(ControlState state)
        {
            // remember where the emigrant was before moving
            Vector2 previous = Bounds.Min;
            base.Update(state);

            // only keep a fraction of the movement
            MoveTo(previous * .9f + Bounds.Min * SLOW_FACTOR);
        }
    }
}
