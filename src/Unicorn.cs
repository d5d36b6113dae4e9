/*
 * Defines a unicorn enemy that moves right at a fixed speed while scrolling with the scene. It
 * picks a death message at random, using "*" as the victim placeholder. AngryUnicorn builds on it
 * and overrides the velocity.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Unicorn : Animal
    {
        /// <summary>
        /// Each entry's "*" is replaced with the victim's name by whoever formats the message.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES =
            new string[] {
            "A unicorn killed * with unicorn magic.",
            "A unicorn impaled * with its horn.",
            "A unicorn impaled *, taking him on a magical journey as he bled to death.",
            "* was murdered by a vicious unicorn.",
            "The unicorn showed no mercy and continued stabbing * until he died.",
            "The unicron seemed to take great pleasure in killing *.",
            "A unicorn stabbed * in the guts, killing him.",
            "A unicorn gored *.",
            "*'s head looked magical impaled on the unicorn's horn.",
            "A unicorn murdered * with its magical horn.",
        };

        public const string SPRITE = "Graphics/unicorn";
        public const int FOOD_AMOUNT = 1;

        public Unicorn(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
        {
            ScrollWithScene = true;

            // Subclasses may overwrite this velocity after the base constructor runs.
            Velocity = new Vector2(1.0f, 0.0f);
        }

        public override string GenerateDeathMessage()
        {
            // Next with the array length always returns a valid index.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
