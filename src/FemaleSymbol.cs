/*
 * Defines a graphic button showing the female symbol sprite; all behaviour comes from
 * GraphicButton.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class FemaleSymbol : GraphicButton
    {
        public const string SPRITE = "Graphics/female";

        public FemaleSymbol(Game game, Vector2 position)
            : base(game, position, game.Content.Load<Texture2D>(FemaleSymbol.SPRITE))
        {
        }
    }
}
