using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// A stalactite is a hanging rock drawn in the background.
    /// They are randomly assigned one of two sprites.
    /// </summary>
    class Stalactite
        : BackgroundObject
    {
        public const string SPRITE_A = "Graphics/stalactitea";
        public const string SPRITE_B = "Graphics/stalactiteb";

        public Stalactite(ActionScene scene, Vector2 position)
            : base(
            scene, 
            scene.Game.Content.Load<Texture2D>(scene.Game.Random.Next(2) == 1 ? SPRITE_A : SPRITE_B), 
            position,
            BackgroundObjectLayer.BACK)
        {
            // Scrolls with the scene so it drifts past like the backdrop.
            this.ScrollWithScene = true;
        }
    }
}
