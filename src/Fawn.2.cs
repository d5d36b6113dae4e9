/*
 * Defines a hunting critter built from the fawn sprite and WEIGHT. Its only behaviour of its own
 * is its death text: GenerateDeathMessage returns one entry of DEATH_MESSAGES chosen at random.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// A deadly fawn
    /// </summary>
    class Fawn : HuntingCritter
    {
        public const string SPRITE = "Graphics/fawn";
        public const int WEIGHT = 1;

        public static readonly string[] DEATH_MESSAGES = {
            "A baby deer killed *.",
            "A cute little fawn killed *.",
            "* was killed by a baby deer.",
            "* died when a baby dear gently nudged him.",
            "* died from injuries related to the fawn attack.",
            "* died when a baby deer nuzzled him too hard.",
            "* was killed by a fawn.",
            "A fawn killed *.",
            "A baby dear trampled * and it was cute but * died.",
            "* was killed by a cute little fawn."
                                                     };
        
        public Fawn(ActionScene scene, Vector2 position)
            :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT)
        {
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) yields an index below the array length, so any of the ten entries can
            // be chosen and none outside the array.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
