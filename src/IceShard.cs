/*
 * An ice-shard projectile that gives the bullet-style base a black and blue colour pair. It only
 * adds its own list of death messages, one of which is picked at random.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// The IceShard is a bullet-like projectile made of ice.
    /// </summary>
    public class IceShard : BulletLikeProjectile
    {
        /// <summary>
        /// Every entry contains a * placeholder in the spot where a name belongs.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "* was killed by a flying shard of ice.",
            "An ice shard killed *.",
            "A flying ice shard hit * on the head, killing him.",
            "A flying shard of ice hit * in the face.",
            "A flying ice shard struck * on the head.  He chilled out and died.",
            "A flying shard of ice cut *'s throat.",
            "A flying shard of ice killed *.  It was not a cool way to die.",
            "An ice shard flew directly into *'s eye, lodging into his brain.  He died.",
            "An ice shard hit *'s head.",
            "A flying shard of ice killed *.  At least his remains were on ice."
        };

        // === Constructors ===
        public IceShard(ActionScene scene, Vector2 position, Vector2 velocity) : 
            base(scene, position, velocity, new Color[] {Color.Black, Color.Blue})
        {
        }

        public override string GenerateDeathMessage()
        {
            // Next returns 0 to Length-1, so each of the ten messages is equally likely.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
