using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public abstract class BulletLikeProjectile : Projectile
    {
        // Constants 

        /// <summary>
        /// Projectile's sprite
        /// </summary>
        public const string SPRITE = "Graphics/bullet";

        /// <summary>
        /// Amount of frames that a bullet fades between two colors
        /// </summary>
        public const int FLICKER_LENGTH = 5;


        // Fields

        /// <summary>
        /// Colors that are inflicted during a flicker effect
        /// </summary>
        private Color[] colors;

        /// <summary>
        /// Counts number of frames
        /// </summary>
        private int counter;

        // Methods

        public BulletLikeProjectile(ActionScene scene, Vector2 position, Vector2 velocity, Color[] colors)
            : base(scene, scene.Game.Content.Load<Texture2D>(BulletLikeProjectile.SPRITE), position, velocity)
        {
            this.colors = colors;
            counter = 0;
        }

        public Color[] Colors
        {
            get { return colors; }
            set { colors = value; }
        }
        
        public override void Update(ControlState state)
        {
            counter++;
            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Colours switch every FLICKER_LENGTH frames and cycle, e.g. with two colours, frames
            // 0–4 use colour 0, 5–9 colour 1 and 10 starts over; an empty array throws.
            spriteBatch.Draw(Sprite, Bounds.Min, colors[(counter / BulletLikeProjectile.FLICKER_LENGTH) % colors.Length]);
        }
    }
}
