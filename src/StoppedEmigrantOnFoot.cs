/*
 * An on-foot emigrant that gives its base update a newly constructed ControlState each tick, so
 * the real input is ignored while the rest of the base update still runs.
 */
namespace WagonAdventure
{
    public class StoppedEmigrantOnFoot : EmigrantOnFoot
    {
        public StoppedEmigrantOnFoot(ActionScene scene, Microsoft.Xna.Framework.Vector2 position, PartyMember partyMember)
            : base(scene, position, partyMember)
        {
        }

        public override void Update(ControlState state)
        {
            // Don't move!
            base.Update(new ControlState());
        }
    }
}
