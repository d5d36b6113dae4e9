/*
 * A bullet-like projectile that speeds up on every update, keeping its direction, until it reaches
 * a capped speed; it picks a random death message when it kills.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class Cannonball : BulletLikeProjectile
  {
    public const string CANNONBALL_SPRITE = "Graphics/lasercannonblast";

    public const float MAX_SPEED = 2.0f;
    public const float ACCELERATION = 0.1f;

    public static readonly string[] DEATH_MESSAGES = new string[] {
      "A cannonball made a hole through *.",
      "* was killed by a cannonball.",
      "A cannonball blew up in *'s face.",
      "A cannonball killed *.",
      "The blast from the cannonball blew * into tiny pieces.",
      "A cannonball destroyed *.",
      "A cannonball left a crater in *'s chest.  He died.",
      "A cannonball blew up *.",
      "A cannonball smashed * into pieces.",
      "A cannonball exploded *."
    };

    public Cannonball(ActionScene scene, Vector2 position, Vector2 velocity)
      : base(scene, position, velocity, new Color[] { 
        Color.Black, 
        Color.Red
      })
    {
      Sprite = scene.Game.Content.Load<Texture2D>(CANNONBALL_SPRITE);
      // Resizes the bounds to the loaded sprite while keeping the current position.
      Bounds = new BoundingRectangle(
        Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height
      );

      // Cannonball
      DamageType = WagonAdventure.DamageType.NORMAL;
    }

    public override void Update(ControlState state)
    {
      // Keep accelerating the cannonball
      float speed = Velocity.Length();
      // For example, a speed of 1.0 becomes 1.1 this update, and a speed of 1.95 is capped at 2.0.
      float newSpeed = Math.Min(speed + ACCELERATION, MAX_SPEED);
      // A zero velocity has no direction to scale and would divide by zero, so a stationary
      // cannonball stays still.
      if (speed != 0)
      {
        // Scaling by newSpeed over speed changes only the length of the vector, not its direction.
        Velocity = Velocity * newSpeed / speed;
      }

      base.Update(state);
    }

    public override string GenerateDeathMessage()
    {
      return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
    }
  }
}
