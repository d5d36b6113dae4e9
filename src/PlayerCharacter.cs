/*
 * Base for player-controlled characters. It calls ConstrainToPlayArea after each update and runs
 * an invincibility countdown that restarts on every hit. Weapon and food pickups are routed to the
 * party.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class PlayerCharacter : Character
    {
        // Constants
        public const string HURT_SOUND = "Sounds/hurt";
        /// <summary>
        /// Length of the post-hit invincibility window in updates; subclasses flicker their sprites
        /// while it counts down.
        /// </summary>
        public const int INVINCIBLE_LENGTH = 60;

        // Sounds
        private SoundEffect hurtSound;

        // State
        private int invincibleCountDown;

        public PlayerCharacter(ActionScene scene, Texture2D sprite, Vector2 position)
            : base(scene, sprite, position)
        {
            hurtSound = scene.Game.LoadSound(HURT_SOUND);
            invincibleCountDown = 0;
        }

        public bool Invincible { get { return invincibleCountDown > 0; } }
        public int InvincibleCountDown { get { return invincibleCountDown; } }

        public override void Update(ControlState state)
        {
            // Counts down by one per update and stops at zero.
            invincibleCountDown = Math.Max(invincibleCountDown - 1, 0);

            base.Update(state);
            ConstrainToPlayArea();
        }

        /// <summary>
        /// Plain box overlap; Vehicle replaces this with a per-pixel test.
        /// </summary>
        public virtual bool CollidesWith(ActionSceneObject o)
        {
            return Bounds.Intersects(o.Bounds);
        }

        public override void CollideWithProjectile(Projectile p)
        {
            // The sound plays unless the countdown is already full from another hit since the last
            // update, so simultaneous hits give one sound; the window restarts on every hit, even
            // while invincible.
            if (invincibleCountDown != INVINCIBLE_LENGTH)
                Game.PlaySound(hurtSound);
            invincibleCountDown = INVINCIBLE_LENGTH;

            Game.VibrationState.Vibrate(15, 1, 0);
        }

        public virtual void CollideWithCharacter(EnemyCharacter c)
        {
            if (invincibleCountDown != INVINCIBLE_LENGTH)
                Game.PlaySound(hurtSound);
            invincibleCountDown = INVINCIBLE_LENGTH;

            Game.VibrationState.Vibrate(15, 1, 0);
        }

        public virtual void CollideWithPowerup(Powerup p)
        {
            {
                // Weapon pickups go through PickupWeapon, which may merge ammo; food adds its
                // pounds to the shared supply.
                WeaponPowerup wp = p as WeaponPowerup;
                if (wp != null)
                    Scene.EmigrantParty.PickupWeapon(wp.Weapon);
            }

            {
                FoodPowerup fp = p as FoodPowerup;
                if (fp != null)
                    Scene.EmigrantParty.FoodSupply.Amount += fp.Pounds;
            }
        }
    }
}
