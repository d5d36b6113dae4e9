/*
 * An enemy that stays put until provoked, then charges the player with its biting sprite. The
 * swoop flag is raised when the player comes closer than SWOOP_IN_THRESHOLD, touches it, or hits
 * it with a projectile. Nothing in this class clears the flag again. Once it is raised, each
 * Update steers the alligator toward the player's centre at SPEED. Death sprays burnt bits, dust
 * or blood by damage type and leaves no corpse.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class Alligator : EnemyCharacter
    {
        public const String SPRITE = "Graphics/alligator";
        public const String BITE_SPRITE = "Graphics/alligatorbite";
        public readonly static String[] DEATH_MESSAGES = { 
            "Alligators often eat their prey in a single bite.  * was no exception.",
            "* wrestled an alligator.  He lost.",
            "Alligators can bite with nearly 10,000 newtons of force.  That was bad for *.",
            "* was eaten by an alligator.",
            "An alligator ate *.",
            "* was surprised to see an alligator so far west.  He was also surprised to die.",
            "An alligator held * underwater until he drowned.",
            "* was killed in an alligator attack.",
            "An alligator killed *.",
            "* died of an alligator bite."
        };
        public const int HEALTH = 3;
        public const float SPEED = 0.5f;
        public const int BLOOD_AMOUNT = 40;
        /// <summary>
        /// Compared against the value that Bounds.Distance returns between the player's bounds and
        /// the alligator's bounds.
        /// </summary>
        public const float SWOOP_IN_THRESHOLD = 20;
        /// <summary>
        /// Within this centre-to-centre distance the velocity is not recomputed, so the alligator
        /// keeps its last heading. This also keeps the division below away from a zero length.
        /// </summary>
        public const float DISTANCE_THRESHOLD = 3;
        private Texture2D sprite;
        private Texture2D biteSprite;
        private bool swoop;

        public Alligator(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            sprite = Sprite;
            biteSprite = scene.Game.Content.Load<Texture2D>(BITE_SPRITE);
            ScrollWithScene = true;
            Health = HEALTH;
            Velocity = Vector2.Zero;
            swoop = false;
        }

        public override void Die(DamageType state)
        {
            base.Die(state);

            if (state == DamageType.FIRE)
            {
                SprayBurntBits(BLOOD_AMOUNT);
            }
            else if (state == DamageType.LASER)
            {
                SprayDust(BLOOD_AMOUNT);
            }
            else
            {
                SprayBlood(BLOOD_AMOUNT);
            }
        }

        /// <summary>
        /// Does not call base, so touching the player only triggers the charge here.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
            swoop = true;
        }

        /// <summary>
        /// The base handling of the hit runs first, and then the charge starts.
        /// </summary>
        public override void CollideWithProjectile(Projectile p)
        {
            base.CollideWithProjectile(p);
            swoop = true;
        }

        public override void Update(ControlState controlState)
        {
            double distance = Scene.PlayerCharacter.Bounds.Distance(Bounds);
            if (distance < SWOOP_IN_THRESHOLD)
            {
                swoop = true;
            }
            Vector2 realVelocity = Scene.PlayerCharacter.Bounds.Center;
            realVelocity -= Bounds.Center;
            float length = realVelocity.Length();
            if (swoop && length > DISTANCE_THRESHOLD)
            {
                // An offset of (0, -20) has length 20 and becomes (0, -0.5). The bite sprite is
                // switched on with the first charge, and nothing here switches it back.
                Velocity = realVelocity * SPEED / length;
                Sprite = biteSprite;
            }
            // Before any swoop the velocity is zero, so the alligator faces left.
            FlipHorizontally = Velocity.X > 0;
            base.Update(controlState);
        }
        public override string GenerateDeathMessage()
        {
            int index = Game.Random.Next(DEATH_MESSAGES.Length);
            return DEATH_MESSAGES[index];
        }
    }
}
