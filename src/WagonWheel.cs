/*
 * A powerup with no behaviour of its own that shows the wagon wheel sprite at the given position,
 * loaded through the scene's content manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class WagonWheel : Powerup
    {
        public const string SPRITE = "Graphics/wagonwheel";
                
        public WagonWheel(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            
        }
    }
}
