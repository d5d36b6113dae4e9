/*
 * A forest recovery scene that sets the backdrop, places the wagon a third of the way across at
 * mid-height, and scrolls left by one.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class RecoveryForestScene : RecoveryScene
    {
        public RecoveryForestScene(Game game, EmigrantParty emigrantParty) : base (game, emigrantParty)
        {
            Backdrop = new ForestBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3, PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));

            // Setup the scroll speed
            ScrollingVelocity = new Vector2(-1, 0);
        }

        public override void SwitchScenes()
        {
            // When recovery ends, it goes on to the on-foot forest transition.
            SwitchTo = new OnFootForestTransitionScene(this.Game, this.EmigrantParty);
        }
    }
}
