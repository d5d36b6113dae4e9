/*
 * A pterodactyl is a one-health Animal that ignores scene scrolling. On its first update it takes
 * aim at the player's current position, then flies straight along that line at SPEED without ever
 * turning.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class Pterodactyl : Animal {
        /* PTERODACTYL:
         * A pterodactyl that flies once at the player. */

        public const string SPRITE = @"Graphics/pterodactyl";
        public const int FOOD_AMOUNT = 1;
        public const float SPEED = 1.25f;
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "* had an interest in dinosaurs as a child, so he was thrilled " +
                "to see a pterodactyl in person.  He was less thrilled to die.",
            "The pterodactyl ptero'd * in half.", "The pterodactyl turned * into a fossil.",
            "The pterodactyl made * extinct.",
            "A pterodactyl picked * up and dropped him in a volcano.",
            "A pterodactyl killed *.",
            "* was killed by a pterodactyl.",
            "A pterodactyl picked * up and dropped him from a great height.",
            "A pterodactyl smashed into *, killing him.",
            "A pterodactyl slashed * with its talons."
        };
        public const int HEALTH = 1;

        /// <summary>
        /// Stays false until the first Update fixes the heading, and is never reset.
        /// </summary>
        private bool aimed;

        public Pterodactyl(ActionScene scene, Vector2 position)
        : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT) {
            ScrollWithScene = false;
            aimed = false;
            Health = HEALTH;
        }

        public override void Update(ControlState state) {
            if (!aimed) {
                Vector2 moveTo = Scene.PlayerCharacter.Bounds.Center;
                moveTo -= Bounds.Center;
                // A zero-length vector cannot be normalized without dividing by zero. So when the
                // two centers coincide, the velocity stays zero.
                if (moveTo.Length() != 0) moveTo.Normalize();
                // Example: with the player 30 units right and 40 units below, the direction is
                // (0.6, 0.8) and the velocity is (0.75, 1.0).
                moveTo *= SPEED;
                Velocity = moveTo;
                aimed = true;
            }
            base.Update(state);
        }

        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
