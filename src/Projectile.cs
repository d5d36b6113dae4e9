using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Projectile that can "collide" with characters in an action scene
    /// </summary>
    public abstract class Projectile : MovingObject
    {

        // Fields

        /// <summary>
        /// Damage type that projectile inflicts
        /// </summary>
        private DamageType damageType;


        // Methods

        public Projectile(ActionScene scene, Texture2D sprite, Vector2 position, Vector2 velocity)
            : base(scene, sprite, position)
        {
            // Projectiles move in screen space and do not drift with the scrolling backdrop.
            ScrollWithScene = false;

            Velocity = velocity;

            damageType = DamageType.NORMAL;
        }

        public DamageType DamageType
        {
            get { return damageType; }
            set { damageType = value; }
        }

        /// <summary>
        /// By default any hit uses up the projectile; subclasses may override this to survive or
        /// spawn more shots.
        /// </summary>
        public virtual void CollideWithCharacter(Character c)
        {
            Remove = true;
        }

        public abstract String GenerateDeathMessage();
    }
}
