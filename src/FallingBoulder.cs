/*
 * Creates a boulder projectile that drops straight down and scrolls with the scene. Each boulder
 * picks one of four sprites and random horizontal and vertical flips, so boulders look varied.
 * Contact with a character does nothing in this class, and a death message is drawn at random from
 * ten lines.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  public class FallingBoulder: Projectile
  {
    public const string SPRITE_A = "Graphics/bouldera";
    public const string SPRITE_B = "Graphics/boulderb";
    public const string SPRITE_C = "Graphics/boulderc";
    public const string SPRITE_D = "Graphics/boulderd";

    public static readonly string[] DEATH_MESSAGES = new string[] {"A falling boulder hit and killed *.",
                                                                   "A falling boulder landed directly on *'s head, killing him.",
                                                                   "A falling boulder landed on *'s skull, smashing it open.",
                                                                   "* died when a falling boulder hit him.",
                                                                   "* was killed by a falling boulder.",
                                                                   "A falling boulder crushed *'s ribcage, smashing his heart and killing him.",
                                                                   "A falling boulder split *'s head open, killing him.",
                                                                   "A falling boulder pinned * to the ground, crushing his abdomen.  He died of internal bleeding.",
                                                                   "A boulder crushed *.",
                                                                   "A falling boulder smooshed *."};

    /// <summary>
    /// The base gets the one-pixel white texture and a velocity of (0, 1), so the real sprite and
    /// its size are set below.
    /// </summary>
    public FallingBoulder(ActionScene scene, Vector2 position): base(scene, scene.Game.SingleWhitePixel, position, new Vector2(0, 1))
    {
      ScrollWithScene = true;
      // Next(4) yields 0 to 3, and the default branch covers 3.
      switch (Game.Random.Next(4))
      {
      case 0:
        Sprite = Game.Content.Load<Texture2D>(SPRITE_A);
        break;
      case 1:
        Sprite = Game.Content.Load<Texture2D>(SPRITE_B);
        break;
      case 2:
        Sprite = Game.Content.Load<Texture2D>(SPRITE_C);
        break;
      default:
        Sprite = Game.Content.Load<Texture2D>(SPRITE_D);
        break;
      }
      // Resizes the bounds from the one-pixel texture to the chosen sprite's width and height,
      // keeping the position.
      Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);

      // Each flip is an independent coin toss, giving four orientations per sprite.
      FlipHorizontally = Game.Random.Next(2) == 1;
      FlipVertically = Game.Random.Next(2) == 1;
    }

    /// <summary>
    /// The empty override replaces the base class behaviour on contact with a character.
    /// </summary>
    public override void CollideWithCharacter(Character c)
    {
    }

    public override string GenerateDeathMessage()
    {
      // Next(Length) returns 0 to Length-1, so every index is valid whatever the array size.
      return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
    }
  }
}
