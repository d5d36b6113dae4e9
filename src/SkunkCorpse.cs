/*
 * A projectile built with Vector2.Zero as the vector after its position. It scrolls with the scene
 * and faces the side it is told to. Its character collision override does nothing, and it supplies
 * one of ten random death messages.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class SkunkCorpse : Projectile
    {
        public const string SPRITE = "Graphics/skunkcorpse";

        public static readonly string[] DEATH_MESSAGES = new string[]
        {
            "* was killed by noxious fumes from a skunk's body.",
            "* died of asphyxiation from skunk smell.",
            "* died coughing and choking from the smell of a skunk's corpse.",
            "The smell of the skunk was too much for * and killed him.",
            "* choked to death from the dead skunk's smell.",
            "* coughed up blood and died from the skunk's smell.",
            "The skunk's body smelled so bad it killed *.",
            "* gasped and wheezed as the skunk smell killed him.",
            "The smell of the dead skunk choked * to death.",
            "The dead skunk's smell filled *'s lungs and suffocated him."
        };

        public SkunkCorpse(ActionScene scene, Vector2 position, bool faceLeft)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, Vector2.Zero)
        {
            // The flip happens only when faceLeft is false, so the unflipped sprite is the
            // left-facing one.
            FlipHorizontally = !faceLeft;
            ScrollWithScene = true;
        }

        /// <summary>
        /// An empty override: a character touching the corpse gets no reaction from this method.
        /// </summary>
        public override void CollideWithCharacter(Character c)
        {
            // Just sit there and smell.
        }

        /// <summary>
        /// A uniform pick among the ten messages; the exclusive bound of Next keeps the index in
        /// range.
        /// </summary>
        public override string GenerateDeathMessage() { return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)]; }
    }
}
