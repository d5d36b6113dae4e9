/*
 * A hunting critter of weight 1 with a squirrel sprite, which picks one of ten death messages at
 * random.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    internal class Squirrel : HuntingCritter {

        public const string SPRITE = "Graphics/squirrel";
        /// <summary>
        /// Passed to the HuntingCritter base as this critter's weight.
        /// </summary>
        public const int WEIGHT = 1;

        /// <summary>
        /// Each entry holds a * in the same way as the scene messages that are passed to
        /// FormatMessage.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] {"Somehow a cute squirrel killed *.",
                                                                       "* was killed by a squirrel.",
                                                                       "A cute squirrel suffocated * with its bushy tail.",
                                                                       "A cute squirrel bit * to death.",
                                                                       "* died of a squirrel bite.",
                                                                       "The squirrel was pretty cute.  In fact, it was so cute it killed *.",
                                                                       "* died in a squirrel attack.",
                                                                       "A squirrel killed * in a cute way.",
                                                                       "* wasn't ashamed to have been killed by a squirrel.  He couldn't be because he was dead.",
                                                                       "A squirrel threw nuts at *, killing him."};

        public Squirrel(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT) { }

        public override string GenerateDeathMessage() {
            // Next(Length) gives an index from 0 up to one less than the array length, so every
            // entry is equally likely and new entries need no other change.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }

    }
}
