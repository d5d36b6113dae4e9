/*
 * Base for menu entries. It holds a Selected flag and, while the flag is set, draws a one-pixel
 * white frame a little outside the item's bounds. Draw does nothing else, so subclasses such as
 * WagonTypeButton call base.Draw and then draw their own content.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
  /// <summary>
  /// Represents an item in the game menu.
  /// </summary>
  public class MenuItem : GameObject {
    // Offset for the highlight.
    public const int HIGHLIGHT_OFSET = 2;


    private bool selected;


    public MenuItem(Game game, BoundingRectangle bounds)
                  : base(game, bounds) {
    }


    public bool Selected {
      get { return selected; }
      set { selected = value; }
    }


    /// <summary>
    /// Each side is a single white pixel stretched into a line: width by 1 for horizontal sides, 1
    /// by height for vertical ones. The frame leaves a gap of HIGHLIGHT_OFSET pixels around the
    /// bounds; e.g. for bounds at (10,20) sized 30x8, the top line starts at (7,17) and is 36
    /// pixels wide.
    /// </summary>
    public void DrawHighlight(SpriteBatch spriteBatch) {
      if (Selected) {
        // Top of the cursor
        spriteBatch.Draw(Game.SingleWhitePixel, Bounds.Min -
                         new Vector2(HIGHLIGHT_OFSET + 1, HIGHLIGHT_OFSET + 1),
                         null,
                         Color.White, 0, Vector2.Zero,
                         new Vector2(Bounds.Width + 2 * HIGHLIGHT_OFSET + 2,
                                     1),
                         SpriteEffects.None, 0);
        // Left of the cursor
        spriteBatch.Draw(Game.SingleWhitePixel, Bounds.Min -
                         new Vector2(HIGHLIGHT_OFSET + 1, HIGHLIGHT_OFSET + 1),
                         null,
                         Color.White, 0, Vector2.Zero,
                         new Vector2(1,
                                     Bounds.Height + 2 * HIGHLIGHT_OFSET + 2),
                         SpriteEffects.None, 0);

        // Bottom of the cursor
        spriteBatch.Draw(Game.SingleWhitePixel, Bounds.Min +
                         new Vector2(-HIGHLIGHT_OFSET - 1,
                                     Bounds.Height + HIGHLIGHT_OFSET),
                         null,
                         Color.White, 0, Vector2.Zero,
                         new Vector2(Bounds.Width + 2 * HIGHLIGHT_OFSET + 2,
                                     1),
                         SpriteEffects.None, 0);

        // Right of the cursor
        spriteBatch.Draw(Game.SingleWhitePixel, Bounds.Min +
                         new Vector2(Bounds.Width + HIGHLIGHT_OFSET,
                                     -HIGHLIGHT_OFSET - 1),
                         null,
                         Color.White, 0, Vector2.Zero,
                         new Vector2(1,
                                     Bounds.Height + 2 * HIGHLIGHT_OFSET + 2),
                         SpriteEffects.None, 0);

      }
    }


    public override void Draw(SpriteBatch spriteBatch) {
      DrawHighlight(spriteBatch);
    }
  }
}
