/*
 * Base for enemies with hit points and a short hurt flash. Each hit from a projectile or the
 * player lowers health by one, plays a hurt sound and starts a countdown. Update decrements the
 * countdown and Draw uses it to tint the sprite red. Reaching zero calls Die, which marks the
 * enemy for removal and plays the death sound. Subclasses override Die for death effects and must
 * supply a death message.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public abstract class EnemyCharacter : Character
    {
        public const string HURT_SOUND = "Sounds/shorthurt";
        public const string DEATH_SOUND = "Sounds/hit";

        public const int HURT_TIME = 15;
        private SoundEffect deathSound, hurtSound; //sounds that are played when dying and taking damage respectively

        private int health, hurtCounter; //health: enemies hit points; counter: used for when an enemy is hurt

        public EnemyCharacter(ActionScene scene, Texture2D sprite, Vector2 position) : base(scene, sprite, position)
        {
            health = 1;
            deathSound = scene.Game.LoadSound(DEATH_SOUND);
            hurtSound = Game.LoadSound(HURT_SOUND);
            hurtCounter = 0;
        }

        public int Health
        {
            get { return health; }
            set { health = value; }
        }

        public bool Dead
        {
            // True only at exactly zero, the value DamageHealth stops at.
            get { return health == 0; }
        }

        public int HurtCounter
        {
            get { return hurtCounter; }
            set { hurtCounter = value; }
        }

        public bool Hurt
        {
            get { return hurtCounter != 0; }
        }

        public SoundEffect DeathSound
        {
            get { return deathSound; }
            set { deathSound = value; }
        }

        public virtual void Die(DamageType state)
        {
            Remove = true;
            Game.PlaySound(deathSound);
        }

        public void DamageHealth(DamageType type)
        {
            // Hits on an enemy already at zero health are ignored, so Die runs only on the hit
            // that brings health from one to zero.
            if (health != 0)
            {
                health--;
                // The hurt sound and flash start only when no flash is running and the hit was not
                // fatal. A killing hit plays the death sound through Die instead.
                if (hurtCounter == 0 && Health != 0)
                {
                    Game.PlaySound(hurtSound);
                    hurtCounter = HURT_TIME;
                }
                if (health == 0)
                {
                    Die(type);
                }
            }
        }
        public override void CollideWithProjectile(Projectile p)
        {
            DamageHealth(p.DamageType);
        }

        public virtual void CollideWithCharacter(PlayerCharacter c)
        {
            DamageHealth(DamageType.NORMAL);
        }
        public abstract string GenerateDeathMessage();

        public override void Update(ControlState state)
        {
            // Counts the hurt flash down by one per update and stops at zero, so with HURT_TIME 15
            // the red tint lasts 15 updates.
            hurtCounter = Math.Max(hurtCounter - 1, 0);
            base.Update(state);
        }


        public override void Draw(SpriteBatch spriteBatch)
        {
             Color c = Hurt ? Color.Red : Color.White;
            
            Vector2 position = new Vector2((int)Math.Round(Bounds.X), (int)Math.Round(Bounds.Y));
            
            // Scale is the bounds-to-sprite ratio rounded to a whole number. For example, 32-wide
            // bounds over a 16-pixel sprite gives 2.
            Vector2 scale = new Vector2((int) Math.Round(Bounds.Width / Sprite.Width), (int) Math.Round(Bounds.Height / Sprite.Height));
            spriteBatch.Draw(Sprite, position, null, c, 0.0f, Vector2.Zero, scale, GetSpriteEffects(), 0.0f);
            
        }
    }
}
