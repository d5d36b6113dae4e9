/*
 * An edible fish worth one food that swims straight at the player at 0.25 per tick and picks one
 * of ten death messages at random.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Piranha : Animal
    {
        public const string SPRITE = "Graphics/piranha";
        public const int HEALTH = 1;
        public const float SPEED = 0.25f;
        public const int FOOD_AMOUNT = 1;
        public const float DISTANCE_THRESHOLD = 3.0f;

        public static readonly string[] DEATH_MESSAGES = {
    "* was killed by a piranha.",
    "A piranha turned * into a mist of flesh.",
    "A piranha ate *, bones and all.",
    "A piranha ate *, starting with his eyes.",
    "A piranha swam into *'s mouth and ate the inside of his skull.",
    "A piranha swam into *'s throat and ate him from inside out.",
    "A piranha turned * into fish food.",
    "* was devoured by a piranha.",
    "A piranha ate * alive until he was dead.",
    "A piranha turned * into a red spot in the water."
};

        public Piranha(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
        {
            ScrollWithScene = true;
            Health = HEALTH;
        }

        public override void Update(ControlState controlState)
        {
            Vector2 toPlayer = Scene.PlayerCharacter.Bounds.Center - Bounds.Center;
            float toPlayerLength = toPlayer.Length();
            // The offset is scaled to length SPEED: (3, 4) has length 5 and gives (0.15, 0.2).
            // Within three units the velocity is left unchanged, so the piranha carries on along
            // its last heading. This also avoids dividing by a zero length.
            if (toPlayerLength > DISTANCE_THRESHOLD)
            {
                Velocity = toPlayer * SPEED / toPlayerLength;
            }
            base.Update(controlState);
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
