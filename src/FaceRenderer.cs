/*
 * Sets up the faces sprite sheet as a grid of 10 by 10 pixel cells, using the shared sprite-sheet
 * renderer and the static sizes below.
 */
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    public class FaceRenderer : SpriteSheetRenderer
    {
        private static string SPRITE = "Graphics/faces";
        
        public static int WIDTH = 10;
        public static int HEIGHT = 10;
        public static int NUM = 32;

        public FaceRenderer(ContentManager content) : base(content, SPRITE, WIDTH, HEIGHT) 
        {            
        }
    }
}
