/*
 * Renders the on-foot emigrant corpse. It passes the sprite sheet path with WIDTH 7 and HEIGHT 3
 * to SpriteSheetRenderer and adds no behaviour of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class EmigrantOnFootCorpseRenderer : SpriteSheetRenderer
    {
        public const string SPRITE = "Graphics/emigrantonfootcorpse";
        public const int WIDTH = 7;
        public const int HEIGHT = 3;

        public EmigrantOnFootCorpseRenderer(ContentManager content)
            : base(content, SPRITE, WIDTH, HEIGHT)
        { }
    }
}
