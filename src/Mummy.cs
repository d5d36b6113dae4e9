/*
 * An enemy that moves sideways at a fixed speed, starting in a random direction, while steering
 * vertically toward the player's centre. Now and then it reverses its sideways direction at
 * random, and it calls BounceX after each base update. On death it sprays particles chosen by
 * damage type, also breaking into chunks for explosions. It supplies a random death message from a
 * list of ten.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Mummy : EnemyCharacter
    {
        public const string SPRITE = "Graphics/mummy";
        public const float DISTANCE_THRESHOLD = 3.0f;
        public const float X_SPEED = 0.5f;
        public const float Y_SPEED = 0.1f;
        public const double CHANGE_DIRECTION_P = 0.01;
        public const int BLOOD_AMOUNT = 40;
        public const int EXPLOSION_CHUNKS = 4;
        public const int HEALTH = 3;

        public static readonly string[] DEATH_MESSAGES = new string[]
        {
            "* was killed by a mummy.",
            "A mummy cursed *.",
            "* was killed by a mummy's curse.",
            "* got wrapped up in a mummy.",
            "* was burried by a mummy.",
            "A mummy killed *.",
            "* was mummified.",
            "A mummy's curse killed *.",
            "* was cursed by a mummy.",
            "* died of a mummy's curse."
        };

        public Mummy(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            ScrollWithScene = true;
            Health = HEALTH;
            // It starts at plus or minus X_SPEED with no vertical speed; Update sets the vertical
            // part on every tick.
            Velocity = new Vector2(Game.Random.Next(2) == 0 ? -X_SPEED : X_SPEED, 0.0f);
        }

        public override void Die(DamageType state)
        {
            base.Die(state);
            // Fire leaves burnt bits and laser leaves dust. An explosion leaves a pale yellow
            // spray plus four chunks, and any other type leaves the same spray without chunks.
            if (state == DamageType.FIRE)
                SprayBurntBits(BLOOD_AMOUNT);
            else if (state == DamageType.LASER)
                SprayDust(BLOOD_AMOUNT);
            else if(state == DamageType.EXPLOSION)
            {
                Spray(BLOOD_AMOUNT, new Color(255, 223, 125));
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
            }
            else
                Spray(BLOOD_AMOUNT, new Color(255, 223, 125));
        }

        public override void Update(ControlState controlState)
        {
            // Screen y grows downward, so a larger centre Y means the mummy is below the player
            // and moves up at -Y_SPEED. Equal centres take the else branch and move down.
            BoundingRectangle playerBounds = Scene.PlayerCharacter.Bounds;
            
            // we're below the player
            if (playerBounds.Center.Y < Bounds.Center.Y)
                Velocity = new Vector2(Velocity.X, -Y_SPEED);
            else
                Velocity = new Vector2(Velocity.X, Y_SPEED);

            // Randomly change direction
            if (Game.Random.NextDouble() < CHANGE_DIRECTION_P)
            {
                // With CHANGE_DIRECTION_P at 0.01, this reversal happens on about one update in
                // 100.
                Velocity = new Vector2(-Velocity.X, Velocity.Y);
            }

            // x moves going right or left...
            FlipHorizontally = Velocity.X > 0;

            // The sprite flip is set before moving. The base update applies the velocity, and
            // BounceX then works on the new position.
            base.Update(controlState);

            BounceX();
        }

        /// <summary>
        /// A uniform pick among the ten lines; Next's upper bound is exclusive, so the index always
        /// stays in range.
        /// </summary>
        public override string GenerateDeathMessage() { return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)]; }
    }
}
