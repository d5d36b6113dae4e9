/*
 * Large piece of debris that uses one of two sprites at random and reuses the base debris death
 * messages.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class LargeDebris : Debris
    {
        public const string SPRITE_A = "Graphics/bigdebrisa";
        public const string SPRITE_B = "Graphics/bigdebrisb";

        public LargeDebris(ActionScene scene, Vector2 position) : base(scene, position)
        {
            // Next(2) returns only 0 or 1, so one of the two cases always sets the sprite.
            switch (Game.Random.Next(2))
            {
                case 0:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
                    break;
                case 1:
                    Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
                    break;
            }

            // The bounds keep the position from the base constructor but take the chosen sprite's
            // size.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
        }

        public override string GenerateDeathMessage()
        {
            // This class declares no DEATH_MESSAGES of its own, so the index bound resolves to the
            // same Debris array being indexed.
            return (Debris.DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)]);
        }
    }
}
