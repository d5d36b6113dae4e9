using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure {
    /// <summary>
    /// A small asteroid that can pass the player harmlessly 
    /// if the player walks to its left or right.
    /// </summary>
    public class SmallMeteoroid : Meteoroid {
        #region Constants
        /// <summary>
        /// Number of particles.
        /// </summary>
        public const int PARTICLE_AMOUNT = 10;

        /// <summary>
        /// The starting health.
        /// </summary>
        public const int HEALTH = 1;

        /// <summary>
        /// Rock variations.
        /// </summary>
        public const string SPRITE_A = "Graphics/smallmeteoroida";

        /// <summary>
        /// Rock variations.
        /// </summary>
        public const string SPRITE_B = "Graphics/smallmeteoroidb";

        /// <summary>
        /// Rock variations.
        /// </summary>
        public const string SPRITE_C = "Graphics/smallmeteoroidc";

        /// <summary>
        /// Rock variations.
        /// </summary>
        public const string SPRITE_D = "Graphics/smallmeteoroidd";
        #endregion

        #region Constructors
        /// <summary>
        /// A rock of an asteroid.
        /// </summary>
        public SmallMeteoroid(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position) {
            // Next(4) gives 0 to 3, so each of the four rock sprites has a one-in-four chance.
            switch (Game.Random.Next(4)) {
                case 0:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
                    break;
                case 1:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
                    break;
                case 2:
                    Sprite = Game.Content.Load<Texture2D>(
                        SPRITE_C);
                    break;
                default:
                    Sprite = Game.Content.Load<Texture2D>(
                        SPRITE_D);
                    break;
            }
            // The bounds are resized from the white-pixel placeholder to the chosen rock.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y,
                Sprite.Width, Sprite.Height);
            // With one health, any single hit destroys the rock.
            Health = HEALTH;
        }
        #endregion

        /// <summary>
        /// Emits dust.
        /// </summary>
        /// <param name="state">The damage type that killed it.</param>
        public override void Die(DamageType state) {
            // The dust is sprayed after the base death handling.
            base.Die(state);
            SprayDust(PARTICLE_AMOUNT);
        }
    }
}
