/*
 * Defines a projectile that is drawn in black and red. When it kills a party member, it supplies
 * one death line picked at random from a fixed set.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class Bullet : BulletLikeProjectile
    {
        /// <summary>
        /// Each line contains * as a placeholder, which is left for whatever message formatting the
        /// caller applies later.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "* died of a bullet to the face.",
            "* died when a bullet struck him directly in the eye.",
            "* bled to death on the ground after a bullet hit his neck.",
            "* died instantly when a bullet entered his brain.",
            "* died a slow, lingering death after a bullet punctured his stomach.",
            "* died from blood loss after a bullet passed through his chest.",
            "A bullet hit * directly in the heart, killing him.",
            "A bullet hit * in the head, killing him.",
            "A bullet killed * when it struck the back of his head.",
            "* watched as his brains fell out through his teeth."
        };

        public Bullet(ActionScene scene, Vector2 position, Vector2 velocity) : base(scene, position, velocity, new Color[] 
        { Color.Black, Color.Red })
        {
            
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) yields 0 to 9 here, so each of the ten lines is equally likely.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
