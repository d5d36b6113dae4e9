using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
namespace WagonAdventure
{
    /// <summary>
    /// Automotive vehicle enemy types.
    /// </summary>
    public class Automobile : EnemyCharacter
    {
        /// <summary>
        /// Car horn sound.
        /// </summary>
        public const string HORN_SOUND = "Sounds/horn";

        /// <summary>
        /// List of content paths to automotive sprites.
        /// </summary>
        public static readonly string[] SPRITES = new string[] {
            "Graphics/sedana",
            "Graphics/sedanb",
            "Graphics/sedanc",
            "Graphics/sedand",
            "Graphics/suva",
            "Graphics/suvb",
            "Graphics/suvc",
            "Graphics/suvd",
            "Graphics/trucka",
            "Graphics/truckb",
            "Graphics/truckc",
            "Graphics/truckd"
        };

        /// <summary>
        /// Messages when killed by an automobile.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "* was impressed by the metal wagon's shiny wheel covers.  He got a close look when the horseless wagon ran over and killed him.",
            "* wondered what kind of steam engine propelled the metal wagon so quickly.  His wonder was interrupted by death.",
            "The metal wagon turned * into a bloody smear on the trail.",
            "A metal wagon smashed through *.  Small bits of him were embedded into the metal grill of the strange horseless wagon.",
            "A metal wagon drove through *.  Blood and body parts were scattered across the trail.",
            "* was run over by a metal wagon.",
            "* was run over by a strange horseless wagon.",
            "A horseless wagon hit *.",
            "A metal wagon hit *.",
            "* was killed in a collision with a metal wagon."
        };

        /// <summary>
        /// Number of explosions to cause on death.
        /// </summary>
        public const int NUM_EXPLOSIONS = 6;

        /// <summary>
        /// Standard deviation of position for explosions.
        /// </summary>
        public const float EXPLOSION_POSITION_STD_DEV = 5.0f;

        /// <summary>
        /// Number of particles to cause on explosion.
        /// </summary>
        public const int PARTICLE_AMOUNT = 40;

        /// <summary>
        /// Health of the enemy.
        /// </summary>
        public const int HEALTH = 6;

        /// <summary>
        /// Honk the horn if the distance between the enemy and the player
        /// is less than this many pixels.
        /// </summary>
        public const float HONK_THRESHOLD_X = 80;

        /// <summary>
        /// Honk the horn if the player is within this distance above below
        /// the enemy.
        /// </summary>
        public const float HONK_THRESHOLD_Y = 10;

        /// <summary>
        /// Car horn sound.
        /// </summary>
        SoundEffect horn;

        /// <summary>
        /// Horn sound has been played.
        /// </summary>
        bool honked;

        /// <summary>
        /// Create the automobile.
        /// </summary>
        /// <param name="scene">game scene playing the enemy</param>
        /// <param name="position">initial position for the upper left of the enemy</param>
        public Automobile(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.SingleWhitePixel, position)
        {
            ScrollWithScene = true;
            // pick a random types of vehicles from the choices
            string sprite = SPRITES[Game.Random.Next(SPRITES.Length)];
            Sprite = Game.Content.Load<Texture2D>(sprite);
            // reset the bounds on the sprite size
            Bounds = new BoundingRectangle(
                Bounds.X,
                Bounds.Y,
                Sprite.Width,
                Sprite.Height
                );
            Health = HEALTH;
            // scroll oncoming cars faster than player's movements across screen
            Velocity = new Vector2(-2, 0);
            honked = false;
            horn = Game.LoadSound(HORN_SOUND);
        }

        /// <summary>
        /// Handle death resulting from a given damage type.
        /// Cause splatter based on damage type.
        /// </summary>
        /// <param name="state">damage type causing the death</param>
        public override void Die(DamageType state)
        {
            base.Die(state);
            Explode(NUM_EXPLOSIONS, EXPLOSION_POSITION_STD_DEV);
            Spray(PARTICLE_AMOUNT, Color.Black);
            SprayBlood(PARTICLE_AMOUNT);
        }

        /// <summary>
        /// Update the state of the automobile.
        /// </summary>
        /// <param name="state">game controls in use</param>
        public override void Update(ControlState state)
        {
            base.Update(state);
            // honk the homr if the conditions are right
            if (!honked && Scene.PlayerCharacter.Bounds.Max.X < Bounds.Min.X &&
                Math.Abs(Scene.PlayerCharacter.Bounds.Max.X - Bounds.Min.X) < HONK_THRESHOLD_X)
            {
                BoundingRectangle playerBounds = Scene.PlayerCharacter.Bounds;
                if (Math.Abs(playerBounds.Center.Y - Bounds.Center.Y) < HONK_THRESHOLD_Y)
                {
                    honked = true;
                    Game.PlaySound(horn);
                }
            }
        }

        /// <summary>
        /// Generate a death message for when the automobile kills the player.
        /// </summary>
        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }

    } // end of class Automobile
} // end of namespace WagonAdventure
