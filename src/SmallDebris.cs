/*
 * Debris hazard that picks one of two textures at random when created, sizes its bounds to that
 * texture, and draws death messages from the Debris list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  // A single hazard.  Collisions kill the player.
  public class SmallDebris : Debris
  {
    public const string SPRITE_A = "Graphics/debrisa";
    public const string SPRITE_B = "Graphics/debrisb";

    public SmallDebris(ActionScene scene, Vector2 position)
      : base(scene, position)
    {
      // Get a random sprite
      switch (Game.Random.Next(2))
      {
        // Next(2) returns only 0 or 1, so one of these two cases always sets Sprite.
        case 0:
          Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
          break;
        case 1:
          Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
          break;
      }

      // Keeps the position from the base constructor but takes width and height from the chosen
      // texture.
      Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
    }

    public override string GenerateDeathMessage()
    {
      return Debris.DEATH_MESSAGES[Game.Random.Next(Debris.DEATH_MESSAGES.Length)];
    }
  }
}
