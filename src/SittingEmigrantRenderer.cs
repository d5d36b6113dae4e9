/*
 * A sprite-sheet renderer tied to one fixed sheet, passing its asset name, WIDTH 3 and HEIGHT 5 to
 * the base. GUN_POSITION is offered as a public constant for callers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    /// <summary>
    /// A sprite sheet renderer for seated emigrants
    /// </summary>
    public class SittingEmigrantRenderer : SpriteSheetRenderer
    {
        public const string SPRITE = "Graphics/sittingemigrant";
        public const int WIDTH = 3, HEIGHT = 5;

        public static readonly Vector2 GUN_POSITION = new Vector2(2, 2);

        public SittingEmigrantRenderer(ContentManager content)
            : base(content, SPRITE, WIDTH, HEIGHT)
        {

        }
    }
}
