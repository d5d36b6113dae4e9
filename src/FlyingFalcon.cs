/*
 * A falcon projectile that flies out, picks up any powerups it overlaps, and carries them back to
 * the player. Its empty CollideWithCharacter overrides the base removal, so it does not vanish
 * when it hits a character. Once it is no longer contained in the display area it turns back.
 * While returning, and only when the party weapon is a Falcon without its falcon, it steers toward
 * the player. On touching the player it restores HasFalcon, delivers the carried powerups and
 * removes itself.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Falcon projectile that flies back to the party
    /// </summary>
    public class FlyingFalcon : Projectile
    {
        // Constants - Graphics

        /// <summary>
        /// Projectile's sprite
        /// </summary>
        public const string SPRITE = "Graphics/falconflying";


        /// <summary>
        /// The "*" in each entry is the slot for a member's name.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = 
            { 
                "* was killed by a falcon.",
                "A falcon ripped out *'s throat.",
                "A falcon clawed * to death.",
                "The falcon's razor sharped talons shredded *'s neck to pieces.",
                "The falcon stabbed * to death with its talons.",
                "* was ripped to shreds by a falcon.",
                "A falcon bit into *'s neck.",
                "A falcon bit *'s throat out.",
                "* bled to death from injuries due to a falcon attack.",
                "* died from a falcon attack."
            };


        // Fields

        /// <summary>
        /// Whether falcon should move back
        /// </summary>
        private bool flyBack;

        /// <summary>
        /// Items that it's holding onto
        /// </summary>
        private List<Powerup> powerups;


        // Methods

        public FlyingFalcon(ActionScene scene, Vector2 position, Vector2 velocity)
            : base(scene, scene.Game.Content.Load<Texture2D>(FlyingFalcon.SPRITE), position, velocity)
            
        {  
            // if it should flip horizontally  
            if (Velocity.X < 0)
                FlipHorizontally = true;

            powerups = new List<Powerup>();
        }

        /// <summary>
        /// Public, so other code can send the falcon back before it leaves the display area.
        /// </summary>
        public bool FlyBack
        {
            get { return flyBack; }
            set { flyBack = value; }
        }
        
        public override void CollideWithCharacter(Character c)
        {
        }
        
        public override void Update(ControlState state)
        {
            // Steering changes only the direction: the velocity is aimed at the player and keeps
            // its current speed. A velocity of (3,4), speed 5, with the player straight to the
            // left becomes (-5,0).
            if (flyBack && 
                Scene.EmigrantParty.Weapon is Falcon && 
                !(Scene.EmigrantParty.Weapon as Falcon).HasFalcon)
            {
                // move towards player
                Vector2 v = Scene.PlayerCharacter.Bounds.Center - Bounds.Center;
                // A zero-length vector cannot be normalized (that would give NaN), so when the
                // centres coincide the old velocity is kept.
                if (v.Length() > 0)
                {
                    v.Normalize();
                    Velocity = v * Velocity.Length();
                }
            }

            // check if it should flip horizontally
            FlipHorizontally = Velocity.X < 0;

            base.Update(state);

            // Checked after moving. Once set, flyBack is never cleared in this class.
            if (!Game.DisplayArea.Contains(Bounds))
                flyBack = true;

            // collect other power ups
            foreach (Powerup p in Scene.Powerups)
                if (p.Bounds.Intersects(Bounds) && !powerups.Contains(p))
                    powerups.Add(p);

            // Carried powerups outside the display area are dropped from the list before the
            // survivors are repositioned.
            ActionScene.RemoveObjects(powerups, Game.DisplayArea); // remove power ups outside display area
            foreach (Powerup p in powerups)
            {
                // Each carried powerup hangs below the falcon: centred on it horizontally, with
                // its top at the falcon's bottom edge.
                p.MoveTo(new Vector2(this.Bounds.Center.X - (p.Bounds.Width / 2.0f), this.Bounds.Max.Y));
                p.ConstrainToDisplayArea();
            }

            // if flying back and has arrived safely
            if (flyBack && Scene.EmigrantParty.Weapon is Falcon && !(Scene.EmigrantParty.Weapon as Falcon).HasFalcon)
            {
                // The same weapon test as the steering step, so a falcon counts as delivered only
                // while the party weapon still lacks its falcon.
                if (Bounds.Intersects(Scene.PlayerCharacter.Bounds))
                {
                    Remove = true;
                    (Scene.EmigrantParty.Weapon as Falcon).HasFalcon = true;

                    // just collide with power ups it's holding onto
                    foreach (Powerup p in powerups)
                    {
                        // Both sides of the collision run for each carried powerup, as if the
                        // player had touched it. The list is then cleared so nothing is delivered
                        // twice.
                        Scene.PlayerCharacter.CollideWithPowerup(p);
                        p.CollideWithPlayer(Scene.PlayerCharacter);
                    }
                    powerups.Clear();
                }
            }
        }

        /// <summary>
        /// Draw
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Carried powerups are drawn after the falcon, so they appear on top of it.
            base.Draw(spriteBatch);

            foreach (Powerup p in powerups)
                p.Draw(spriteBatch);
        }

        public override string GenerateDeathMessage()
        {
            // Random.Next(n) returns 0 to n-1, so any entry can be chosen.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
