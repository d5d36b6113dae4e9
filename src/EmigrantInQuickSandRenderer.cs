/*
 * Renders frames from the emigrant-in-quicksand sheet, whose frames are 3 by 5 pixels with the
 * 1-pixel gaps SpriteSheetRenderer expects.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class EmigrantInQuickSandRenderer  : SpriteSheetRenderer
    {
        public const String SPRITE = "Graphics/emigrantinquicksand";
        public const int WIDTH = 3;
        public const int HEIGHT = 5;
        public const int GUN_Y_OFFSET = 2;

        public EmigrantInQuickSandRenderer(ContentManager content) : base(content, SPRITE, WIDTH, HEIGHT)
        {
        }
    }
}
