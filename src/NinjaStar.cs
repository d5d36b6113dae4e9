/*
 * A thrown projectile that animates by swapping between two sprites every TICKS updates. When it
 * kills someone, it supplies a randomly chosen death line.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class NinjaStar : Projectile
    {
        public const string SPRITE_A = "Graphics/ninjastara";
        public const string SPRITE_B = "Graphics/ninjastarb";
        public const int TICKS = 10;
        
        public static readonly string[] DEATH_MESSAGES = new string[] {
                "* was killed by a ninja star.",
                "A ninja star lodged itself in *'s brain.  He died.",
                "A ninja star killed *.",
                "A ninja star cut *'s throat.",
                "A ninja star hit * in the head.",
                "A ninja star hit * in the neck.",
                "A ninja star pierced *'s heart.",
                "* was hit by a ninja star.",
                "A ninja star hit *.",
                "* was struck by a ninja star."
        };

        private Texture2D spriteA;
        private Texture2D spriteB;
        private int counter;

        public NinjaStar(ActionScene scene, Microsoft.Xna.Framework.Vector2 position, Microsoft.Xna.Framework.Vector2 velocity) : 
            base(scene, scene.Game.Content.Load<Texture2D>(NinjaStar.SPRITE_A), position, velocity)
        {
            // spriteA keeps the texture given to the base constructor, so the swap in Update can
            // tell which frame is showing.
            spriteA = Sprite;
            spriteB = scene.Game.Content.Load<Texture2D>(SPRITE_B);
            counter = TICKS;
        }

        public override void Update(ControlState state)
        {
            // Starting from 10, the counter reaches zero on the tenth Update. The sprite then
            // flips and the counter reloads, so each frame lasts 10 updates.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                counter = TICKS;
                // This compares references: any sprite other than spriteA is replaced with
                // spriteA.
                Sprite = (Sprite == spriteA) ? spriteB : spriteA;
            }
            base.Update(state);
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
