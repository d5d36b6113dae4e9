/*
 * A display element for food that loads an icon and holds an integer amount, which callers set
 * directly. It draws the icon followed by the amount as text, within a 28 by 10 bounding box
 * placed at the object's position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class FoodSupply : GameObject
    {
        public const string ICON = "Graphics/foodpowerup";

        public const int WIDTH = 28;
        public const int HEIGHT = 10;

        private Texture2D icon;
        private int amount;

        public FoodSupply(Game game) : base(game, new BoundingRectangle(0.0f, 0.0f, WIDTH, HEIGHT))
        {
            icon = game.Content.Load<Texture2D>(ICON);
            amount = 0;
        }

        public Texture2D Icon
        {
            get
            {
                return icon;
            }
        }

        public int Amount
        {
            get
            {
                return amount;
            }
            set
            {
                amount = value;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {            
            Vector2 origin = Bounds.Min;
            
            spriteBatch.Draw(icon, origin, Color.White);
            // Starts the text one pixel to the right of the icon.
            origin.X += icon.Width + 1.0f;            
            
            // Centres the text vertically against the icon's height.
            Vector2 position = new Vector2(origin.X, origin.Y + (icon.Height - TextRenderer.CHARACTER_HEIGHT) / 2);            
            // Pads to at least three digits: 7 shows as 007, 1234 as 1234 and -7 as -007.
            string text = amount.ToString("000");
            Game.TextRenderer.Draw(spriteBatch, position, Color.White, text);           
        }
    }
}
