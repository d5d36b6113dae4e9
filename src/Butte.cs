using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure {
    /// <summary>
    /// A tall bouldery structure that scrolls with the scene.
    /// </summary>
    class Butte : BackgroundObject {
        #region Constants
        /// <summary>
        /// The sprite.
        /// </summary>
        public const string SPRITE_A = "Graphics/buttea";

        /// <summary>
        /// The sprite.
        /// </summary>
        public const string SPRITE_B = "Graphics/butteb";

        /// <summary>
        /// The sprite.
        /// </summary>
        public const string SPRITE_C = "Graphics/buttec";

        /// <summary>
        /// Scroll speed is 25% of the foreground.
        /// </summary>
        public const float SCROLL_SPEED_SCALE = 1 / 4f;
        #endregion

        #region Constructors
        /// <summary>
        /// A butte with a randomly chosen sprite.
        /// </summary>
        public Butte(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel,
            position, BackgroundObjectLayer.BACK) {
            // The Update override below never calls the base, so this flag may not decide how the
            // butte moves.
            ScrollWithScene = true;

            // The object is built with the white pixel and its real sprite is picked here. Next(3)
            // gives 0 to 2, so each sprite has a one-in-three chance.
            switch (Game.Random.Next(3)) {
                case 0:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
                    break;
                case 1:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
                    break;
                default:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_C);
                    break;
            }

            // The bounds must be resized to the chosen sprite, because they were sized for the
            // one-pixel placeholder.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y,
                Sprite.Width, Sprite.Height);

            FlipHorizontally = Game.Random.Next(2) == 1;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Scroll speed is at 25%.
        /// </summary>
        /// <param name="state">Not used here.</param>
        public override void Update(ControlState state) {
            // The base update is skipped, so the butte only moves at a quarter of the scroll
            // speed. For example, a scroll of -4 moves it -1 per tick.
            MoveBy(Scene.ScrollingVelocity * SCROLL_SPEED_SCALE);
        }
        #endregion
    }
}
