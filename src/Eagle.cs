/*
 * Eagle enemy that locks its heading toward the player on its first update and then flies in that
 * straight line at SPEED, ignoring scene scrolling. It passes FOOD_AMOUNT to the Animal base. It
 * also supplies a random death message from a fixed list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Eagle : Animal
    {
        public const string SPRITE = "Graphics/eagle";
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "An eagle grabbed * taking him soaring through the air.  He thought about America.  Then the eagle dropped him and he died.",
            "An eagle grabbed * and dropped him from a great height, killing him.",
            "The eagle's razor sharp talons sliced into *'s throat killing him.",
            "The eagle's sharp beak punctured * and he bled to death.",
            "* admired the majestic eagle, a symbol of our nation.  Then the eagle killed him.",
            "*'s death at the hands of an eagle was a metaphor for the plight of migrating Americans or something.",
            "The eagle ripped out *'s throat and then dropped it off a cliff.",
            "* was killed by a large angry eagle.",
            "* died due to injuries sustained in the eagle attack.",
            "An eagle killed *."
        };

        public const int FOOD_AMOUNT = 1;
        public const float SPEED = 1;

        /// <summary>
        /// Set once aiming is done, so the velocity is fixed after the first update and the eagle
        /// never tracks the player afterwards.
        /// </summary>
        private bool aimed;

        public Eagle(ActionScene scene, Vector2 position) : base(scene,
            scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
        {
            ScrollWithScene = false;
            aimed = false;
        }

        public override void Update(ControlState state)
        {
            if (!aimed)
            {
                BoundingRectangle playerBounds = Scene.PlayerCharacter.Bounds;
                Vector2 playerPosition = playerBounds.Center;

                Vector2 direction = playerPosition - Bounds.Center;
                // Normalizing a zero vector gives NaN components in XNA. When the eagle spawns
                // exactly on the player's center, this guard leaves the velocity at zero instead.
                if (direction.Length() != 0)
                {
                    direction.Normalize();
                }

                // Example: with the eagle centered at (0, 0) and the player at (30, 40),
                // normalizing gives (0.6, 0.8), which a SPEED of 1 leaves unchanged.
                direction *= SPEED;

                Velocity = direction;

                aimed = true;
            }

            base.Update(state);
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) returns 0 to Length - 1, so every entry can be chosen and the index
            // always stays in range.
            return (DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)]);
        }
    }
}
