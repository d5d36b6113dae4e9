/*
 * A bullet-like projectile drawn in black and a fixed RGB colour. It sets its damage type to laser
 * and returns a randomly chosen death message.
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
    public class LaserBlast : BulletLikeProjectile
    {
        public static readonly string[] DEATH_MESSAGES =
            new string[] { "* died of a laser blast to the head.",
                "A laser blast burned a hole the size of a quarter into *'s head.",
                "A laser blast disintegrated *'s face.", 
                "A laser blast turned *'s head into dust.", 
                "A laser blast passed through *, killing him.",
                "A laser blast killed *.",
                "* died when a laser blast hit him in the chest.",
                "A laser blast burned a hole in *'s stomach.  His organs came pouring out.",
                "A laser blast turned * into a warm pile of ashes.",
                "* was burnt to a crisp by a laser blast.  It smelled like burnt popcorn."
            };

        public LaserBlast(ActionScene scene, Vector2 position, Vector2 velocity)
            :base(scene, position, velocity, new Color[] { Color.Black, new Color(255, 85, 255) })
        {
            // Set in the body, after the base constructor has run, so it replaces any damage type
            // the base assigned.
            DamageType = DamageType.LASER;
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) gives an index from 0 to Length-1, so any of the ten messages can be
            // picked.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
