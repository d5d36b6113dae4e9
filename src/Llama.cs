/*
 * A huntable llama enemy that loads its sprite through the content pipeline, passes a WEIGHT of 1
 * to HuntingCritter, and returns a random death message when asked.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace WagonAdventure
{
    class Llama : HuntingCritter
    {
        public const string SPRITE = "Graphics/llama";
        public const int WEIGHT = 1;
        public static readonly string[] DEATH_MESSAGES = 
                {
                "A wild llama killed *.",
                "* was killed by a llama.",
                "A llama murdered *.",
                "A llama made a loud noise near *, causing him to have a heart attack and die.",
                "A llama chased *.  * screamed like a little girl and then had a stroke and died.",
                "A llama killed * just by looking at him.",
                "An angry llama stepped on *'s head.",
                "An angry llama bit *.  * died of embarrassment.",
                "A llama head butted *, killing him.",
                "* died in a llama attack."
                };

        public Llama(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position,WEIGHT)
        {
        }

        public override string GenerateDeathMessage()
        {
            // Random.Next(n) returns 0 to n-1, so each of the ten messages is equally likely; the
            // * markers are returned as they are.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
