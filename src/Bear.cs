/*
 * A hostile animal that chases the player character at a fixed speed, with a slower pace once
 * hurt. The Random factory picks small, medium or large at equal odds. Each subclass supplies its
 * own sprite, speed and health. When the bear kills someone, a death line is picked at random from
 * a shared table.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace WagonAdventure
{
    public class Bear : Animal
    {
        /// <summary>
        /// Each line marks the victim with *, the same marker the scene messages pass through
        /// FormatMessage.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] {
                        "A bear hugged * really tightly, crushing his lungs.",
                        "A bear ate *.",
                         "A bear killed *.",
                         "A bear mauled *'s face off.",
                         "A bear tore open *'s stomach and played with his entrails like party streamers.",
                         "* became a bear's light snack.",
                          "* was killed by a bear.",
                          "* was devoured by a hungry bear.",
                          "A bear ripped off *'s arms and chewed on them. * watched and bled to death.",
                          "* died due to injuries sustained in the bear attack."

        };

        public const int FOOD_AMOUNT = 1;
        public const float DISTANCE_THRESHOLD = 3;
        public const float HURT_SPEED = 0.001f;

        private float speed;

        public Bear(ActionScene scene, Vector2 position, Texture2D sprite, float speed, int health) : base(scene, sprite, position, FOOD_AMOUNT)
        {
            // Bears move only by their own Velocity and do not drift with the scrolling backdrop.
            ScrollWithScene = false;
            Health = health;
            this.speed = speed;
        }

        /// <summary>
        /// Left empty, so touching the player character runs no code here.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
        }
        
        public override void Update(ControlState controlState)
        {
            BoundingRectangle characterBounds = Scene.PlayerCharacter.Bounds;
            Vector2 characterCenter = characterBounds.Center;
            // Turns the player's center into the offset from the bear's center to the player's.
            characterCenter -= Bounds.Center;
            float distanceFromCharacter;
            distanceFromCharacter = characterCenter.Length();
            // Within 3 units the bear keeps whatever Velocity it last had. This avoids dividing by
            // a near-zero distance once it reaches the player.
            if (distanceFromCharacter > DISTANCE_THRESHOLD)
            {
                // Rescales the offset to length speed, or HURT_SPEED when hurt. For example, an
                // offset of (30, 40) has length 50. With speed 0.75 it is divided by 50 / 0.75,
                // about 66.7, giving (0.45, 0.6), whose length is 0.75.
                characterCenter /= distanceFromCharacter / (Hurt ? HURT_SPEED : speed);
                Velocity = characterCenter;
            }
            base.Update(controlState);
        }

        public override String GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }

        //Factory.
        public static Bear Random(ActionScene scene, Vector2 position)
        {
            // Next(3) returns 0, 1 or 2 with equal odds. The default label shares case 0, so the
            // switch always returns a bear.
            switch (scene.Game.Random.Next(3))
            {
                default:
                case 0: return new SmallBear(scene, position);
                case 1: return new MediumBear(scene, position);
                case 2: return new LargeBear(scene, position);
            }
        }
    }
}
