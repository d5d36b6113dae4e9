/*
 * A shark enemy, shown as a fin, that drifts left with the scene and moves diagonally up or down.
 * It switches to a jump sprite for a short time after touching the player. Update refreshes the
 * jump timer and sprays blood while the shark overlaps the player. Otherwise it counts the timer
 * down, then moves through the base update and calls BounceY. Draw reads the timer to pick the
 * sprite. On death, the damage type chooses the kind of particles sprayed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace WagonAdventure
{
    public class Shark: EnemyCharacter
    {
        public const String SPRITE = "Graphics/sharkfin";
        public const String JUMP_SPRITE = "Graphics/sharkjump";

        /// <summary>
        /// Number of particles sprayed on death, whichever kind is used.
        /// </summary>
        public const int BLOOD_AMOUNT = 40;

        /// <summary>
        /// Number of updates the jump sprite stays on after the last overlap with the player.
        /// </summary>
        public const int JUMP_TIME = 30;

        private Texture2D jumpSprite;
        /// <summary>
        /// Counts down from JUMP_TIME while the shark and player are apart. It is above zero while
        /// the jump sprite should show.
        /// </summary>
        private int jumpCounter;

        public Shark(ActionScene scene, Vector2 position): base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            ScrollWithScene = true;

            jumpSprite = Game.Content.Load<Texture2D>(JUMP_SPRITE);

            // Chooses the vertical direction at random, with equal chance of up or down.
            float dy = Game.Random.Next(2) == 1 ? 1 : -1;

            Vector2 sharVelocity = new Vector2(-1, dy);
            sharVelocity.Normalize();
            // Normalising (-1, ±1) and scaling by √2 gives back (-1, ±1). For example, (-1, 1)
            // becomes (-0.707, 0.707) and then (-1, 1), so the speed stays √2.
            sharVelocity *= (float)Math.Sqrt(2.0);

            Velocity = sharVelocity;
        }

        public override void Die(DamageType state)
        {
            // The base death handling runs before the particles are chosen.
            base.Die(state);

            // Fire gives burnt bits, laser gives dust, and every other damage type gives blood.
            if (state == DamageType.FIRE)
            {
                SprayBurntBits(BLOOD_AMOUNT);
            }
            else if (state == DamageType.LASER)
            {
                SprayDust(BLOOD_AMOUNT);
            }
            else {
                SprayBlood(BLOOD_AMOUNT); 
            
            }
        }

        /// <summary>
        /// Left empty on purpose, so touching the player does nothing through this override.
        /// Contact is handled in Update as a jump.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c)
        {

        }

        public override void Update(ControlState state)
        {
            // check if we should jump
            if(Bounds.Intersects(Scene.PlayerCharacter.Bounds)) {
                jumpCounter = JUMP_TIME;
                SprayBlood(1);
            } else {
                // Clamped at zero, so the timer never goes negative however long the shark stays
                // away.
                jumpCounter = Math.Max(0, jumpCounter - 1);
            }

            base.Update(state);

            // BounceY is called after the base update has moved the shark.
            BounceY();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (jumpCounter > 0) {
                // Shifts the jump sprite by the difference in heights so its bottom lines up with
                // the fin's. For example, a 16-pixel fin and a 32-pixel jump sprite give a shift
                // of 16 pixels up. White leaves the texture untinted.
                spriteBatch.Draw(jumpSprite, new Vector2(Bounds.X, Bounds.Y + (Sprite.Height - jumpSprite.Height)), Color.White);
            } else {
                base.Draw(spriteBatch);
            }
        }

        public static readonly String[] DEATH_MESSAGES = new String[] {"A shark ate *.", "* was eaten by a shark.", "A shark chewed * to pieces, throwing bits in the air like a baby seal.", "A shark swallowed * in one bite.", "A shark bit off *'s head.  * died.", "* was killed by a shark.", "A shark bit off *'s arm.  * started crying--not from pain but because he realized he'd never play violin again.  Then he died of blood loss.", "A shark bit off the lower half of *.  The upper half of * bled to death.", "A shark killed *.", "A shark grabbed * with its teeth, held him underwater until he drowned, and then ate him."};

        /// <summary>
        /// Returns one of the messages at random, with each equally likely.
        /// </summary>
        public override String GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
