/*
 * Places a back-layer highway line sprite that scrolls along with its scene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Highway Line
    /// </summary>
    class HighwayLine : BackgroundObject
    {
        // constants
        public const string SPRITE = "Graphics/highwayline";  

        // constructor
        public HighwayLine(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, BackgroundObjectLayer.BACK)
        { 
            // This is set after the base constructor runs, so it overrides the base class default.
            ScrollWithScene = true;
        }
    }
}
