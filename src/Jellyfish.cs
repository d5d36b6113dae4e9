/*
 * A slow edible jellyfish that drifts left while switching between a sinking phase and a rising
 * phase. A tick counter ends each phase: it flips the direction, resets the counter to that
 * phase's length and swaps the sprite, A for sinking and B for rising. Reaching the bottom or top
 * of the play area forces the opposite phase and pulls the jellyfish back inside.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Jellyfish : Animal
    {
        public const string SPRITE_A = "Graphics/jellyfisha";
        public const string SPRITE_B = "Graphics/jellyfishb";
        public const int HEALTH = 3;
        public const float LEFT_SPEED = 0.25f;
        public const float DOWN_SPEED = 0.25f;
        public const float UP_SPEED = 0.50f;
        public const int FOOD_AMOUNT = 1;
        public const int MOVE_DOWN_TICKS = 2 * Game.TICKS_PER_SECOND;
        public const int MOVE_UP_TICKS = Game.TICKS_PER_SECOND;

        public static readonly string[] DEATH_MESSAGES = {
    "* was killed by a jellyfish.",
    "A poisonous jellyfish wrapped itself around *'s head, killing him.",
    "* became entangled in a poisonous jellyfish's tentacles.",
    "* was stung by a jellyfish.",
    "A jellyfish stung *.",
    "A jellyfish wrapped its tentacles around *, stinging him and and stinging him and eventually killing him.",
    "Did you know jellyfish tentacles have millions of tiny stingers?  * learned this when he died.",
    "A jellyfish stung * to death.",
    "* was stung to death by a poisonous jellyfish.",
    "A jellyfish ensared * with its tentacles and killed him."
};

        private Texture2D spriteA;
        private Texture2D spriteB;

        private bool moveDown;
        /// <summary>
        /// Ticks left in the current phase; when it reaches zero, moveDown flips.
        /// </summary>
        private int counter; // When we switch up and down

        public Jellyfish(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE_A), position, FOOD_AMOUNT)
        {
            spriteA = Sprite;
            spriteB = Game.Content.Load<Texture2D>(SPRITE_B);
            ScrollWithScene = true;
            Health = HEALTH;
            moveDown = true;
            // Starts sinking, with the full sinking duration.
            counter = MOVE_DOWN_TICKS;
        }

        public override void Update(ControlState controlState)
        {
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                moveDown = !moveDown;
                counter = (moveDown ? MOVE_DOWN_TICKS : MOVE_UP_TICKS);
                Sprite = (moveDown ? spriteA : spriteB);
            }
            // Both phases drift left at LEFT_SPEED.
            // Sinking is 0.25 down per frame for 2 seconds and rising is 0.5 up per frame for 1
            // second, so each cycle nets zero vertical movement.
            Velocity = (moveDown ? new Vector2(-LEFT_SPEED, DOWN_SPEED) : new Vector2(-LEFT_SPEED, -UP_SPEED));

            base.Update(controlState);

            // Checked after base.Update, so it sees the bounds as that call leaves them. Either
            // edge restarts the counter from a full phase, so a bounce breaks the net-zero rhythm
            // of the normal cycle.
            if (Bounds.Max.Y > Scene.PlayArea.Max.Y)
            {
                // Bottom edge crossed: switch to rising with a full rise duration.
                moveDown = false;
                counter = MOVE_UP_TICKS;
                Sprite = spriteB;
                ConstrainYToPlayArea();
            }
            else if (Bounds.Min.Y < Scene.PlayArea.Min.Y)
            {
                // Top edge crossed: switch to sinking with a full sink duration.
                moveDown = true;
                counter = MOVE_DOWN_TICKS;
                Sprite = spriteA;
                ConstrainYToPlayArea();
            }
        }

        public override string GenerateDeathMessage()
        {
            // Picks one of the ten messages at random; Next's upper bound is exclusive, so every
            // index can be chosen.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
