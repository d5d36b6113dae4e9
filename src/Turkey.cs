/*
 * A huntable turkey. It loads its sprite, passes a weight of 1 to HuntingCritter, and returns a
 * random death message from a fixed list of ten.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    class Turkey : HuntingCritter
    {
        public const string SPRITE = "Graphics/turkey";
        public const int WEIGHT = 1;

        public static readonly string[] DEATH_MESSAGES = new string[]
        {
            "A wild turkey attacked * and killed him.",
            "* died in a turkey attack.",
            "The turkey's sharp talons killed *.",
            "A turkey pecked * to death with its sharp beak.",
            "A  angry wild turkey killed *.",
            "The turkey's beak was razor sharp and cut * to death.",
            "* was killed by a wild turkey.",
            "* died due to injuries sustained in the turkey attack.",
            "The turkey showed no mercy and killed * with its talons.",
            "* could not defend himself against the turkey's talons.",
        };

        public Turkey(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT)
        { }

        /// <summary>
        /// Next(Length) returns 0 to Length - 1, so every message is equally likely and the list
        /// can grow without other changes.
        /// </summary>
        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
