/*
 * A bullet-like enemy projectile in black and orange that adds one behaviour: it returns a
 * randomly chosen death message. Position and velocity go straight to the base projectile.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace WagonAdventure
{
    public class CobraVenom : BulletLikeProjectile
    {
        /// <summary>
        /// Each entry contains a * to mark where a name goes. The scenes use the same marker in the
        /// messages they pass through FormatMessage.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES =
            new string[] { "Cobra venom hit * in the face, killing him.",
                "Cobra venom hit * in the face, causing him to pass out.  Snakes ate him while he was unconscious.",
                "Cobra venom killed *.",
                "Cobra venom hit * in the mouth.  He choked and inhaled the venom and died.",
                "* died of cobra venom.",
                "Cobra venom hit * on the nose.  He sneezed sending venom into his eyes and mouth.  He died.",
                "* was poisoned by cobra venom.",
                "* was struck with cobra venom.",
                "Cobra venom hit * in the eyes, blinding him.  He was defenseless and the snakes ate him.",
                "Cobra venom hit * in the eyes.  The pain knocked him out, giving the snakes ample opportunity to finish the job."
            };

        /// <summary>
        /// Besides position and velocity, the base constructor gets a fixed two-colour array of
        /// black and orange.
        /// </summary>
        public CobraVenom(ActionScene scene, Vector2 position, Vector2 velocity)
            :base(scene, position, velocity, new Color[] { Color.Black, Color.Orange })
        {
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) picks an index from 0 to Length-1, so any of the ten messages can be
            // returned.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
