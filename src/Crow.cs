/*
 * Defines a crow animal that moves horizontally at a caller-given speed without scrolling with the
 * scene. When it kills a party member, it picks a random death message from its own list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Crow : Animal
    {
        public static readonly string[] DEATH_MESSAGES = new string[] { "* ate crow.", "* died in collision with a crow.", "A murder of crows murdered *.", "A crow collided with *, killing him.", "Crows are very intelligent and can even use tools to get food.  This didn't make * feel better about being killed by one.", "* was killed by a crow.", "A crow killed *.", "The flock of crows smashed into * killing him.", "The flock of crows knocked * out of the wagon sending him falling to his death.", "The flock of crows pushed * out of the wagon." };

        public const string SPRITE = "Graphics/crow";

        public const int FOOD_AMOUNT = 1;

        public const float SPEED = 1.0f;

        public Crow(ActionScene scene, Vector2 position, float speed)
            : base(scene, scene.Game.Content.Load<Texture2D>(Crow.SPRITE), position, FOOD_AMOUNT)
        {
            this.ScrollWithScene = false;

            // Purely horizontal motion; a negative speed moves the crow left.
            this.Velocity = new Vector2(speed, 0);
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) gives an index from 0 to Length-1, so each message is equally likely.
            return Crow.DEATH_MESSAGES[this.Game.Random.Next(Crow.DEATH_MESSAGES.Length)];
        }
    }
}
