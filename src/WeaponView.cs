using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Indexes the weapon view for an in-game inventory member.
    /// </summary>
    public class WeaponView
    {
        // References.

        // The weapon's sprite.
        private Texture2D sprite;

        // Offsets for gun position and bullet position.
        private Vector2 handlePosition;
        private Vector2 barrelPosition;

        /// <summary>
        /// Initializes the front view with the given parameters.
        /// </summary>
        /// <param name="sprite">The texture for the weapon.</param>
        /// <param name="handlePosition">A position for the front view of the gun.</param>
        /// <param name="barrelPosition">A position for bullets from the front view of the gun.</param>
        public WeaponView(Texture2D sprite, Vector2 handlePosition, Vector2 barrelPosition)
        {
            this.sprite = sprite;
            this.handlePosition = handlePosition;
            this.barrelPosition = barrelPosition;
        }

        /// <summary>
        /// Gets or sets the sprite for the gun view.
        /// </summary>
        public Texture2D Sprite
        {
            // The flip math in both Adjust methods reads sprite.Width, so any replacement texture
            // has to match the handle and barrel offsets.
            get { return sprite; }
            set { sprite = value; }
        }

        /// <summary>
        /// The position for the front view representing the player's gun.
        /// </summary>
        public Vector2 HandlePosition
        {
            get { return handlePosition; }
        }

        /// <summary>
        /// The position for the front view representing the player's projectile trajectory.
        /// </summary>
        public Vector2 BarrelPosition
        {
            get { return barrelPosition; }
        }

        /// <summary>
        /// Adjusts the given position to give the top left corner of the weapon
        /// so that the weapon handle is at the given position.
        /// </summary>
        /// <param name="flipHorizontally">Whether the gun sprite is flipped horizontally.</param>
        /// <param name="gunPosition">The desired position of the gun.</param>
        /// <returns>The top left corner of the weapon sprite.</returns>
        public Vector2 AdjustGunPosition(bool flipHorizontally, Vector2 gunPosition)
        {
            // When flipped, the handle's X is mirrored across the sprite width, so a handle 10
            // pixels from the left edge of a 40-pixel sprite ends up 30 pixels from the left.
            if (flipHorizontally)
            {
                // Y is never mirrored, because only a horizontal flip is supported.
                gunPosition -= new Vector2(sprite.Width - handlePosition.X, handlePosition.Y);
                return gunPosition;
            }
            // Unflipped, the top left corner is the gun position minus the handle offset, which
            // puts the handle pixel exactly on gunPosition.
            gunPosition -= handlePosition;
            return gunPosition;
        }

        /// <summary>
        /// Adjusts the given position to give the top left corner of a projectile emanating
        /// out of the gun so it will appear to come out of the barrel.
        /// </summary>
        /// <param name="flipHorizontally">Whether the gun sprite is flipped horizontally.</param>
        /// <param name="gunPosition">The desired position of the gun.</param>
        /// <returns>The top left corner of the bullet asset</returns>
        public Vector2 AdjustBulletPosition(bool flipHorizontally, Vector2 gunPosition)
        {
            // The barrel offset is mirrored the same way as the handle offset, so the bullet still
            // leaves the barrel when the sprite faces the other way.
            if (flipHorizontally)
            {
                // This starts from the sprite's top left corner rather than the handle, because
                // barrelPosition is measured from the sprite's origin.
                Vector2 offset = AdjustGunPosition(flipHorizontally, gunPosition);
                offset += new Vector2(sprite.Width - barrelPosition.X, barrelPosition.Y);
                return offset;
            }

            Vector2 off = AdjustGunPosition(flipHorizontally, gunPosition);
            off += barrelPosition;
            return off;
        }
    }
}
