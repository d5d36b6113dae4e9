/*
 * A front-layer background sprite that moves by its fixed velocity on every update and also
 * scrolls with the scene. It faces right unless its horizontal velocity is negative, which is
 * checked once in the constructor and again on each update before the base update runs.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /*
     * A baby pterodactyl
     */
    public class BackgroundBabyPterodactyl : BackgroundObject
    {
        public const string SPRITE = "Graphics/babypterodactyl";

        // the pterodactyl's velocity
        private Vector2 velocity;

        public BackgroundBabyPterodactyl(ActionScene scene, Vector2 position, Vector2 velocity)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.FRONT)
        {
            this.velocity = velocity;
            FlipHorizontally = (velocity.X < 0);
            ScrollWithScene = true;
        }

        public override void Update(ControlState state)
        {
            this.MoveBy(velocity);
            FlipHorizontally = (velocity.X < 0);
            base.Update(state);
        }
    }
}
