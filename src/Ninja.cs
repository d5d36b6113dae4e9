/*
 * A one-hit enemy on foot with a sword, which walks straight at the player at 0.75 per tick and
 * faces its direction of travel. Death effects follow the damage type. Fire deaths and ordinary
 * deaths also leave a corpse in the background, while laser and explosion deaths leave none.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Ninja : EnemyOnFoot
    {
        public const string SPRITE = "Graphics/ninja";
        /// <summary>
        /// Distance below which the heading is no longer updated.
        /// </summary>
        public const float DISTANCE_THRESHOLD = 3.0f;
        public const float SPEED = 0.75f;
        public const int HEALTH = 1;
        public const int BLOOD_AMOUNT = 40;
        public const int EXPLOSION_CHUNKS = 4;

        public static readonly string[] DEATH_MESSAGES = {
    "A ninja chopped * to pieces.",
    "A ninja killed *.",
    "* was killed by a ninja.",
    "A ninja decapitated * with a ninja sword.",
    "A ninja sliced * in half.",
    "A ninja disemboweled *.",
    "A ninja cut out *'s internal organs and then strangled him to death with them.",
    "A ninja performed the touch of death on *.  The touch of death consists of stabbing you to death.",
    "A ninja chopped off *'s head.",
    "A ninja murdered *."
};

        public Ninja(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            Health = HEALTH;
            ScrollWithScene = true;
            Weapon = new Sword(this.Game, false);
        }

        public override void Die(DamageType state)
        {
            base.Die(state);
            if (state == DamageType.FIRE)
            {
                SprayBurntBits(BLOOD_AMOUNT);
                // The corpse copies the ninja's facing and is centered where the ninja stood; the
                // true argument marks a fire death.
                NinjaCorpse n = new NinjaCorpse(Scene, Vector2.Zero, FlipHorizontally, true);
                n.MoveCenterTo(Bounds.Center);
                Scene.BackgroundObjects.Add(n);
            }
            else if (state == DamageType.LASER)
            {
                SprayDust(BLOOD_AMOUNT);
            }
            else if (state == DamageType.EXPLOSION)
            {
                SprayBlood(BLOOD_AMOUNT);
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
            }
            else
            {
                SprayBlood(BLOOD_AMOUNT);
                NinjaCorpse n = new NinjaCorpse(Scene, Vector2.Zero, FlipHorizontally, false);
                n.MoveCenterTo(Bounds.Center);
                Scene.BackgroundObjects.Add(n);
            }
        }

        public override void Update(ControlState state)
        {
            // Normalizes the offset to length SPEED: an offset of (6, 8) has length 10, which
            // gives a velocity of (0.45, 0.6). Within the threshold the last velocity is kept, so
            // the ninja keeps moving on its old heading.
            Vector2 toPlayer = Scene.PlayerCharacter.Bounds.Center - Bounds.Center;
            float toPlayerLength = toPlayer.Length();
            if (toPlayerLength > DISTANCE_THRESHOLD)
            {
                Velocity = toPlayer * SPEED / toPlayerLength;
            }
            // The sprite is mirrored while moving toward positive X.
            FlipHorizontally = (Velocity.X > 0);
            base.Update(state);
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
