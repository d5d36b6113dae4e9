/*
 * A bullet that only changes its colour array to transparent and red.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class InvisibleBullet: Bullet
    {
        public InvisibleBullet(ActionScene scene, Vector2 position, Vector2 velocity): base(scene, position, velocity)
        {
            Colors = new Color[] {Color.Transparent, Color.Red};
        }
    }
}
