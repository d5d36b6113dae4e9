/*
 * A projectile drawn as an arrow. Its sprite is chosen from the dominant axis of its velocity and
 * flipped for leftward or upward flight. It survives a fixed number of character hits before
 * marking itself for removal. It also supplies a random death message in which * marks where the
 * victim's name goes.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Arrow : Projectile
    {
        public const string RIGHT_SPRITE = "Graphics/arrowright";
        public const string DOWN_SPRITE = "Graphics/arrowdown";
        /// <summary>
        /// Number of character hits an arrow takes; the fifth hit marks it for removal.
        /// </summary>
        public const int HEALTH = 5;

        public static readonly string[] DEATH_MESSAGES =
        {
            "* was killed by an arrow.",
            "* took an arrow to the knee and died.",
            "An arrow struck * in the eye, killing him.",
            "* died when an arrow hit him in the heart.",
            "An arrow flew into *'s ear and lodged itself into his brain, killing him.",
            "An arrow hit * in the head, killing him.",
            "An arrow hit * in the chest, killing him.",
            "* was yawning when an arrow flew into his mouth, tearing a hole in his throat.  He drowned to death in his own blood.",
            "* died instantly when an arrow flew into his heart.",
            "An arrow flew through *, killing him.",
        };

        private int health;

        /// <summary>
        /// The horizontal sprite is used when |X| &gt; |Y| and the vertical one otherwise, so ties
        /// such as (2,2) get the down sprite.
        /// </summary>
        public Arrow(ActionScene scene, Vector2 position, Vector2 velocity) :
            base(
                scene,
                Math.Abs(velocity.X) > Math.Abs(velocity.Y) ?
                    scene.Game.Content.Load<Texture2D>(RIGHT_SPRITE) :
                    scene.Game.Content.Load<Texture2D>(DOWN_SPRITE),
                position,
                velocity)
        {
            health = HEALTH;
            // Leftward horizontal flight flips horizontally. Otherwise any negative Y flips
            // vertically; for example, (1,-3) turns the down sprite to point up.
            if (Velocity.X < 0 && Math.Abs(Velocity.X) > Math.Abs(Velocity.Y))
            {
                FlipHorizontally = true;
            }
            else if (Velocity.Y < 0)
            {
                FlipVertically = true;
            }
        }

        public override void CollideWithCharacter(Character c)
        {
            // Clamped at zero, so hits after removal never push health below 0.
            health = Math.Max(health - 1, 0);
            if (health == 0)
            {
                Remove = true;
            }
        }

        public override string GenerateDeathMessage()
        {
            // Picks uniformly among the ten messages; Next's upper bound is exclusive, so the
            // index always stays in range.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
