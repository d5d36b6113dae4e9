/*
 * An animal enemy with one health point runs left at a fixed speed. Once it comes within a
 * horizontal threshold of the player, it homes straight at the player's center at that same speed.
 * When it kills the player, it supplies a randomly chosen death message.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    // Wolves run in and swoop at the player
    public class Wolf : Animal
    {
        // constants
        public const string SPRITE = "Graphics/wolf";
        public const int HEALTH = 1;
        public const float SPEED = 1.25f;
        public const int FOOD_AMOUNT = 1;
        public const float SWOOP_IN_X_THRESHOLD = 40;
        /// <summary>
        /// Below this distance the homing velocity is not recomputed, which also avoids dividing by
        /// a near-zero length.
        /// </summary>
        public const float DISTANCE_THRESHOLD = 3f;

        // the messages that are shown when the wolf dies... it's kinda harsh
        public static readonly string[] DEATH_MESSAGES = new string[] {"* was killed by a wolf.", "* was eaten by a wolf.", "A wolf devoured *.",
                                                                      "* died in a wolf attack.",
                                                                      "The wolf chewed on *'s face like a plastic chew toy.",
                                                                      "As the wolf ate him, * thought about the dog he left back east.  He wondered what happened to old Caesar.",
                                                                      "Much later *'s fibula would become the wolf's favorite toy.",
                                                                      "A wolf chewed on * until he died.",
                                                                      "A wolf ate *'s insides.",
                                                                      "The hungry wolf paused only to lick the blood off its lips as it ate *."};
        

        // fields
        bool swoop;

        // Constructor.
        public Wolf(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, Wolf.FOOD_AMOUNT)
        {
            ScrollWithScene = true;
            Health = Wolf.HEALTH;
            Velocity = new Vector2(-Wolf.SPEED, 0);
            swoop = false;
        }

        public override void Update(ControlState controlState)
        {
            // in x direction
            float distX = Scene.PlayerCharacter.Bounds.Center.X;
            distX -= Bounds.Center.X;
            distX = Math.Abs(distX);
            // Once the horizontal gap between centers drops under 40, swoop is latched true and
            // never cleared, so the wolf keeps chasing even if the player moves away.
            if (distX < Wolf.SWOOP_IN_X_THRESHOLD)
            {
                swoop = true;
            }

            // swoop on player
            Vector2 direction = Scene.PlayerCharacter.Bounds.Center;
            direction -= Bounds.Center;
            float distance = direction.Length();
            // Until swoop latches, the constructor's leftward velocity stays unchanged. Within 3
            // units of the player, the last velocity is kept.
            if (swoop && distance > DISTANCE_THRESHOLD)
            {
                // For example, a direction of (30, 40) has length 50, so velocity becomes (30, 40)
                // * 1.25 / 50 = (0.75, 1.0), whose length is 1.25.
                Velocity = direction * Wolf.SPEED / distance; // divide by distance to normalize direction then multiply by speed
            }

            base.Update(controlState);
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) returns an index from 0 to Length - 1, so any of the messages can be
            // chosen.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
