namespace WagonAdventure
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Represents anything that belongs to a game scene.
    /// </summary>
    public class GameObject
    {
        /// <summary>
        /// The game.
        /// </summary>
        private Game game;

        /// <summary>
        /// The area this game objects occupies.
        /// </summary>
        private BoundingRectangle bounds;

        /// <summary>
        /// Initializes game element.
        /// </summary>
        /// <param name="game">The game containing the element.</param>
        /// <param name="bounds">The rectangular area the element occupies.</param>
        public GameObject(Game game, BoundingRectangle bounds)
        {
            this.game = game;
            this.bounds = bounds;
        }

        /// <summary>
        /// Gets the game.
        /// </summary>
        public Game Game
        {
            get { return game; }
        }

        /// <summary>
        /// Gets or sets the rectangular area the element occupies.
        /// </summary>
        public BoundingRectangle Bounds
        {
            get { return bounds; }
            set { bounds = value; }
        }

        /// <summary>
        /// Moves the element by the given offset.
        /// </summary>
        /// <param name="offset">The offset to move the element by.</param>
        public virtual void MoveBy(Vector2 offset)
        {
            // MoveBy is the single virtual hook. MoveTo and MoveCenterTo both go through it, so
            // overrides also see absolute moves.
            bounds.MoveBy(offset);
        }

        /// <summary>
        /// Moves the top left corner of the element to the given position.
        /// <param name="position">The new position of the element.</param>
        /// </summary>
        public void MoveTo(Vector2 position)
        {
            // The move is turned into a delta from the current top left corner. Moving from (10,
            // 20) to (50, 20) calls MoveBy with (40, 0).
            MoveBy(
                new Vector2(
                    position.X - bounds.X,
                    position.Y - bounds.Y));
        }

        /// <summary>
        /// Moves the center of the element to the given position.
        /// <param name="position">The new center of the element.</param>
        /// </summary>
        public void MoveCenterTo(Vector2 position)
        {
            Vector2 center = bounds.Center;
            MoveBy(
                new Vector2(
                    position.X - center.X,
                    position.Y - center.Y));
        }

        /// <summary>
        /// Updates the game element's state.
        /// </summary>
        /// <param name="state">The control state.</param>
        public virtual void Update(ControlState state)
        {
        }

        /// <summary>
        /// Draws the game element.
        /// </summary>
        /// <param name="spriteBatch">The sprite batch to draw with.</param>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }

    }
}
