/*
 * Makes a narwhal animal with 3 health that swims left at SPEED with the scene scroll. Update
 * swaps between two frames every PERIOD updates. GenerateDeathMessage returns a random entry from
 * its ten messages.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class Narwhal : Animal
    {
        public const string SPRITE_A = "Graphics/narwhala";

        public const string SPRITE_B = "Graphics/narwhalb";

        public static readonly string[] DEATH_MESSAGES = 
        {
            "The tusk of a narwhal can be nearly 10 feet long.  That was plently long enough to completely impale *.",
            "* was impaled by a narwhal.",
            "The narwhal drove its tusk directly into *'s heart.",
            "The narwhal's tusk stabbed into *'s face.",
            "As * bled to death on the narwhal's tusk, he had thoughts of bacon.  It was strange.",
            "* was gored by a narwhal.",
            "* was gored to death by a narwhal.",
            "A narwhal impaled *, taking him on a magical sea adventure as he died.",
            "The narwhal's tusk went directly into *'s eye.",
            "A narwhal gored *."
        };

        public const int HEALTH = 3;

        public const float SPEED = 2f;

        public const int PERIOD = 30;

        Texture2D spriteA;

        Texture2D spriteB;

        int counter;

        public Narwhal(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE_A), position, 1)
        {
            spriteA = Sprite;
            spriteB = scene.Game.Content.Load<Texture2D>(SPRITE_B);
            Health = HEALTH;
            ScrollWithScene = true;
            Velocity = new Vector2(-SPEED, 0);
            counter = PERIOD;
        }

        public override void Update(ControlState state)
        {
            // Clamped at zero and reset once it gets there, so the frame changes every PERIOD
            // updates.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                counter = PERIOD;
                // The sprite is compared against the stored textures, so any other sprite set from
                // outside is replaced by frame A.
                Sprite = (Sprite == spriteA) ? spriteB : spriteA;
            }
            base.Update(state);
        }

        public override String GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
