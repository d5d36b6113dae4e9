/*
 * A cloud tinted dim gray and otherwise the same as Cloud; the two-argument constructor uses a
 * scroll speed scale of 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    internal class RainCloud : Cloud
    {
        public RainCloud(ActionScene scene, Vector2 position)
            : this(scene, position, 1)
        { }

        public RainCloud(ActionScene scene, Vector2 position, float scrollSpeedScale)
            : base(scene, position, scrollSpeedScale)
        {
            Tint = Color.DimGray;
        }
    }
}
