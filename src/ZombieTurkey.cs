/*
 * An enemy that walks straight at the player at a constant speed, ignoring scene scrolling. What
 * it leaves behind depends on the damage that killed it: a corpse and burnt bits for fire, dust
 * for lasers, blood and chunks for explosions, and blood and a corpse otherwise.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace WagonAdventure
{
    public class ZombieTurkey : EnemyCharacter
    {
        public const string SPRITE = "Graphics/zombieturkey";
        public const float DISTANCE_THRESHOLD = 3f;
        public const float SPEED = 0.5f;
        public const int BLOOD_AMOUNT = 40;
        public const int EXPLOSION_CHUNKS = 4;
        public static readonly string[] DEATH_MESSAGES = {
            "* was killed by a zombie turkey.",
            "* was eaten by a zombie turkey.",
            "*'s brains were pecked out by a zombie turkey.",
            "* was murdered by a zombie turkey.",
            "A zombie turkey killed *.",
            "A zombie turkey pecked out *'s brain.",
            "A zombie turkey pecked * to death.",
            "A zombie turkey ate *'s brains.",
            "A zombie turkey ate *.",
            "A zombie turkey murdered *.",
                            };

        public ZombieTurkey(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            ScrollWithScene = false;
        }
        public override void Die(DamageType state)
        {
            base.Die(state);
            if (state == DamageType.FIRE)
            {
                SprayBurntBits(BLOOD_AMOUNT);
                // The corpse's last argument is true only in this fire branch. The third argument
                // is true when the turkey was moving left or standing still.
                ZombieTurkeyCorpse corpse = new ZombieTurkeyCorpse(Scene, Bounds.Min,Velocity.X <= 0, true);
                Scene.BackgroundObjects.Add(corpse);
            }           
            else if (state == DamageType.LASER)
            {
                // Laser and explosion deaths leave no corpse object.
                SprayDust(BLOOD_AMOUNT);
            } else if (state == DamageType.EXPLOSION)
            {
                SprayBlood(BLOOD_AMOUNT);
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
            }
            else
            {   
                SprayBlood(BLOOD_AMOUNT);
                ZombieTurkeyCorpse corpse = new ZombieTurkeyCorpse(Scene, Bounds.Min, Velocity.X <= 0, false);
                Scene.BackgroundObjects.Add(corpse);
            }
        }
        public override void Update(ControlState controlState)
        {           
            BoundingRectangle playerBounds = Scene.PlayerCharacter.Bounds;
            Vector2 direction = playerBounds.Center;
            direction -= Bounds.Center;

            // The direction is normalised and scaled to SPEED; e.g. an offset of (30, 40), length
            // 50, gives a velocity of (0.3, 0.4). Within DISTANCE_THRESHOLD (3) the previous
            // velocity is kept, which avoids dividing by a zero length.
            float distance = direction.Length();
            
            if (distance > DISTANCE_THRESHOLD)
            {               
                Velocity = (direction * SPEED) / distance;            
            }

            // The sprite is flipped while the turkey moves right.
            FlipHorizontally = Velocity.X > 0;
           
            base.Update(controlState);
        }

        public override string GenerateDeathMessage()
        {
            // Picks uniformly among the ten messages.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
