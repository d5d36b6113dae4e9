/*
 * A powerup that only supplies the treasure chest sprite and leaves everything else to Powerup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class TreasureChest : Powerup
    {
        public const string SPRITE = "Graphics/treasurechest";

        public TreasureChest(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
        }
    }
}
