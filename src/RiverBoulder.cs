/*
 * A river hazard enemy that scrolls with the scene. It takes one of four sprites at random, sizes
 * its bounds to that sprite, and starts with three health. On death it first calls the virtual
 * ExplodeIntoDust and then the base Die. The base version sprays dust, while FordingRiverBoulder
 * overrides it to spawn debris. Death messages are chosen at random.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Hazardous object for player wagon on river
    /// </summary>
    public class RiverBoulder : EnemyCharacter
    {
        // Constants - Graphics

        public const int PARTICLE_AMOUNT = 30;

        /// <summary>
        /// Boulder's health
        /// </summary>
        public const int HEALTH = 3;

        public const string SPRITE_A = "Graphics/riverbouldera";

        public const string SPRITE_B = "Graphics/riverboulderb";

        public const string SPRITE_C = "Graphics/riverboulderc";

        public const string SPRITE_D = "Graphics/riverboulderd";


        /// <summary>
        /// The "*" in each entry is the slot for a member's name.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = 
            { 
                "A boulder knocked * out of the wagon and he drowned.",
                "* fell out of the wagon and drowned.",
                "* fell out of the wagon when it collided with a large boulder.  The rapids quickly took him.",
                "* was knocked out of the wagon by a boulder and drowned.",
                "* drowned to death.",
                "A boulder collided with the wagon, sending * off the side into the river.  He couldn't swim.",
                "*'s cries for help were quickly silenced by the river.",
                "* was knocked into the river by a collision with a boulder.  He panicked, inhaled water, and drowned.",
                "* drowned to death in the river.",
                "* was knocked unconscious when the river collided with a boulder.  It's hard to swim when you're unconscious..."
            };


        /// <summary>
        /// Built with the single white pixel texture. The real sprite is chosen below, and the
        /// bounds are then reset to its size.
        /// </summary>
        public RiverBoulder(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position)
        {
            ScrollWithScene = true;

            // randomly pick between models of boulder
            switch (Game.Random.Next(4))
            {
                case 0:
                    Sprite = Game.Content.Load<Texture2D>(RiverBoulder.SPRITE_A);
                    break;
                case 1:
                    Sprite = Game.Content.Load<Texture2D>(RiverBoulder.SPRITE_B);
                    break;
                case 2:
                    Sprite = Game.Content.Load<Texture2D>(RiverBoulder.SPRITE_C);
                    break;
                // Random.Next(4) yields 0 to 3, so default handles 3 and each sprite has an equal
                // chance.
                default:
                    Sprite = Game.Content.Load<Texture2D>(RiverBoulder.SPRITE_D);
                    break;
            }
            // set bounds
            Bounds = new BoundingRectangle(Bounds.X, 
                                           Bounds.Y,
                                           Sprite.Width, 
                                           Sprite.Height);

            // Set health
            Health = RiverBoulder.HEALTH;
        }

        /// <summary>
        /// Explode creating dust (overridden for cool factor)
        /// </summary>
        public virtual void ExplodeIntoDust()
        {
            SprayDust(PARTICLE_AMOUNT);
        }
        
        public override void Die(DamageType state)
        {            
            // Dust or debris is spawned from the current bounds before the base Die runs.
            ExplodeIntoDust();
            base.Die(state);
        }

        public override String GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
