/*
 * A huntable deer that loads its sprite, passes a weight of one to the hunting base class and
 * supplies a randomly chosen line when it kills someone.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    class Buck : HuntingCritter
    {
        public const string SPRITE = "Graphics/buck";
        
        public const int WEIGHT = 1;

        public static readonly string[] DEATH_MESSAGES = 
        {
            "* died when a buck gored him in the stomach.", 
            "* died when a deer attacked him.",
            "* died when a deer's antlers sliced his throat.",
            "* died from internal bleeding after a deer struck him.",
            "A large deer killed *.",
            "A buck attacked and killed *.",
            "* died when a large deer trampled him.",
            "* died when a deer's antlers struck him in the head.",
            "A deer killed *.",
            "* died from injuries related to the stag attack.",

        };

        public Buck(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT)
        {
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) returns 0 to Length-1, so each of the ten entries is equally likely.
            // The string is returned with its * placeholder still in it.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
