/*
 * A slow-drifting animal that gives one unit of food. It scrolls with the scene and also carries
 * its own small leftward velocity, so it moves across the screen slightly faster than the
 * backdrop. On a kill, it supplies a randomly chosen death line from its table.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace WagonAdventure
{
    public class Buffalo : Animal
    {
        /// <summary>
        /// Every entry uses * for the victim. Next(Length) picks each of the ten entries with equal
        /// odds.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] {
                        "* was trampled to death by a buffalo.",
                        "A bison gored * in the stomach, killing him.",
                         "A bison trampled * to death.",
                         "A large buffalo crushed *.",
                         "A bison rammed into * and pulverized his internal organs.",
                         "A bison headbutted * and killed him.",
                          "A buffalo smashed into * causing massive internal bleeding and a slow painful death.",
                          "* was crushed by a bison.",
                          "A bison rammed into *'s head causing severe brain damage.  * later choked to death on his own vomit while unconscious.",
                          "* was gored by a bison and died."

        };

        public const string SPRITE = "Graphics/buffalo";

        /// <summary>
        /// It gives 1 food.
        /// </summary>
        public Buffalo(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, 1)
        {
            // Because it scrolls with the scene, the Velocity set below is added on top of the
            // scene's scrolling movement.
            ScrollWithScene = true;
            // A slow leftward drift of 0.125 units per update, relative to the scrolling ground.
            Velocity = new Microsoft.Xna.Framework.Vector2(-0.125f, 0);
        }

        public override String GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
