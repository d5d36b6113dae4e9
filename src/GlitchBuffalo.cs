/*
 * Makes the basic buffalo animal that drifts slowly left, at an eighth of a pixel per update, with
 * the scene scroll. GenerateDeathMessage returns an entry chosen uniformly from its list of ten
 * messages. GiantAngryBuffalo builds on this class and overrides its sprite and speed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class GlitchBuffalo : Animal
    {
        public const string SPRITE = "Graphics/glitchbuffalo";

        public GlitchBuffalo(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, 1)
        {
            ScrollWithScene = true;
            Velocity = new Vector2(-0.125f, 0);
        }

        public override String GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }

        /// <summary>
        /// Entries are returned exactly as stored; * is in the same place as in the other classes'
        /// messages.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES =
        {
            "was death buffalo. trampled * to by a",
		    "in the A * bison gored stomach, killing him.",
		    "death. trampled A bison * to",
		    "crushed A buffalo large *.",
		    "rammed his internal A bison and pulverized into * organs.",
		    "A bison *  him. headbutted killed and",
		    "and A smashed internal massive into causing buffalo * bleeding death. a slow painful",
		    "was crushed bison. * by a",
		    "choked to death head his own causing on unconscious. A bison rammed vomit while into brain damage. *'s severe * later",
		    "was gored * a and died. by bison"
        };
    }
}
