/*
 * A hunting critter that passes only its sprite and a weight of 1 to the base class, and picks its
 * death message at random from ten lines.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class Ram : HuntingCritter
    {
        public const string SPRITE = "Graphics/ram";
        /// <summary>
        /// Given to HuntingCritter as the weight argument; the base class decides what it affects.
        /// </summary>
        public const int WEIGHT = 1;

        public static readonly string[] DEATH_MESSAGES = new string[]
        {
            "A wild ram killed *.",
            "A ram murdered *.",
            "* was killed by a wild ram.",
            "A ram rammed into *.",
            "A ram gored *, killing him.",
            "A ram smashed into *'s head, killing him.",
            "* was gored by a ram.",
            "* died from a collision with a ram.",
            "A ram smashed into *, killing him.",
            "A ram charged *, smashing into his chest and killed him."
        };

        public Ram(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT)
        {

        }

        /// <summary>
        /// A uniform pick; Next's exclusive upper bound keeps the index inside the ten-entry array.
        /// </summary>
        public override string GenerateDeathMessage() { return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)]; }
    }
}
