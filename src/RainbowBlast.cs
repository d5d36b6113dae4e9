/*
 * A bullet-style projectile coloured white plus one random rainbow colour, dealing laser-type
 * damage. Its death message is picked at random from its own list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class RainbowBlast : BulletLikeProjectile
    {
        /// <summary>
        /// Five colours; the constructor picks one per blast with equal odds.
        /// </summary>
        public static readonly Color[] COLORS = new Color[]
        {
            Color.Red,
            Color.Orange,
            Color.Yellow,
            Color.Green,
            Color.Blue
        };

        public static readonly string[] DEATH_MESSAGES = new string[]
        {
            "* was killed by a blast of rainbow.",
            "A rainbow killed *.",
            "A blast of rainbow turned * into warm flowers.",
            "A blast of rainbow killed *, magically.",
            "A blast of rainbow killed *, joyfully.",
            "A blast of rainbow killed * in a very happy way.",
            "* was killed by a magic blast of rainbow.",
            "A magic blast of rainbow killed *.",
            "A magic blast of rainbow turned * into a nice, happy dust pile.",
            "A magic blast of rainbow made * feel all happy.  Then he died."
        };

        // === Constructors ===
        public RainbowBlast(ActionScene scene, Vector2 position, Vector2 velocity) : 
            base(scene, position, velocity, new Color[] {Color.White, COLORS[scene.Game.Random.Next(COLORS.Length)]})
        {
            // Uses laser-type damage, so targets that check damage type react as they would to a
            // laser.
            DamageType = DamageType.LASER;
        }

        public override string GenerateDeathMessage()
        {
            // Returns one of the ten messages at random.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
