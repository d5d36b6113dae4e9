using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// A single a portion of a "narrative" or overarching storyline where every
    /// art and piece of dialogue is related and a particular type of player input
    /// to the environment is available.
    /// </summary>
    public class Scene
    {
        public const string CURSOR_SPRITE = "Graphics/cursor";

        // References.
        // The saved data for various parts of the game.
        private Game game;

        // Background music for this scene.
        private string song;

        // The scene to switch to after cleanup phase of Update.
        private Scene switchTo;

        // Where the mouse pointer is on the screen.
        private Vector2 cursorPosition;

        // The texture for the cursor.
        private Texture2D cursor;

        /// <summary>
        /// Initializes the scene.
        /// </summary>
        /// <param name="game">The saved data to consider while updating this scene.</param>
        public Scene(Game game)
        {
            this.game = game;

            // The cursor texture is loaded once per scene instance through the shared content
            // manager.
            cursor = game.Content.Load<Texture2D>(CURSOR_SPRITE);
        }

        /// <summary>
        /// Gets the saved data for various parts of the game.
        /// </summary>
        public Game Game
        {
            get { return game; }
        }

        /// <summary>
        /// Gets or sets the background music for this scene.
        /// </summary>
        public string Song
        {
            get { return song; }
            set { song = value; }
        }

        /// <summary>
        /// Gets or sets the scene to switch to after cleanup phase of Update.  If set to a non-null
        /// value the Update method will cease to consider the current scene until after the game
        /// switches to this non-null scene and remains there for one game tick. If set to null,
        /// Update will continue to process the current scene as normal.
        /// </summary>
        public Scene SwitchTo
        {
            // Subclasses chain on this value: a scene that is already queued becomes the follow-up
            // of a newer message screen.
            get { return switchTo; }
            set { switchTo = value; }
        }

        /// <summary>
        /// Gets the position of the mouse pointer.
        /// </summary>
        public Vector2 CursorPosition
        {
            get { return cursorPosition; }
        }

        /// <summary>
        /// Updates the position of the cursor.
        /// </summary>
        /// <param name="state">The mouse, keyboard, and gamepad state.</param>
        public virtual void Update(ControlState state)
        {
            // The cursor is tracked every tick, even when it is not drawn, so a switch to mouse
            // input takes effect at once.
            cursorPosition = state.MousePosition;
        }

        /// <summary>
        /// Draws the scene centered in the back buffer.
        /// </summary>
        /// <param name="spriteBatch">The SpriteBatch instance to draw with.</param>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }

        /// <summary>
        /// Draws the mouse cursor centered on the mouse's position.
        /// </summary>
        /// <param name="spriteBatch">The SpriteBatch instance to draw with.</param>
        public void DrawCursor(SpriteBatch spriteBatch)
        {
            // The cursor is only drawn while the save state selects mouse input.
            if (Game.SaveState.UseMouse)
            {
                // Width is used for both axes, so the centering is only exact for a square cursor
                // texture.
                spriteBatch.Draw(
                    cursor,
                    cursorPosition - new Vector2(cursor.Width * 0.5f, cursor.Width * 0.5f),
                    Color.White);
            }
        }
    }
}
