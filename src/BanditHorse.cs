/*
 * A bandit's horse enemy that sets its own velocity at creation and opts out of scene scrolling.
 * Touching the player does nothing, and its death message is drawn at random from a fixed list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class BanditHorse : Animal
    {
        // === Class Variables ===
        public const string        SPRITE = "Graphics/bandithorse";
        /// <summary>
        /// Passed to the Animal base as the food amount.
        /// </summary>
        public const int           FOOD_AMOUNT = 1;

        /// <summary>
        /// Every entry contains a * placeholder in the spot where a name belongs.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "A horse trampled * to death.",
            "The bandit's horse crushed *'s skull under its hooves.",
            "A horse crushed *, kiling him",
            "A horse bit *'s throat like an apple, causing him to bleed to death.",
            "* fell under a bandit's horse and was killed.",
            "* died when a bandit's horse stepped on him, crushing his internal organs.",
            "* was killed by a bandit's horse.",
            "A horse kicked * in the chest, crushing his rib cage and pulverizing his heart.",
            "A horse kicked * in the head, kiling him.",
            "As the horse trampled * to death, he thought of the pony he had as a child.  He missed old Twinkle Biscuit."
        };

        // === Constructors
        public BanditHorse(ActionScene scene, Vector2 position, Vector2 velocity) : 
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
        {
            // Turned off so that only the velocity given to the constructor moves the horse, not
            // the scene's scroll.
            ScrollWithScene = false;
            this.Velocity = velocity;
        }

        /// <summary>
        /// The empty override replaces the base contact handler, so touching the player runs no
        /// code here.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
            // Nothing
        }

        public override string GenerateDeathMessage()
        {
            // Next(n) returns 0 to n-1, so each of the ten entries is equally likely.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
