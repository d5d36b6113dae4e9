using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  // A piece of debris that kills when it hits the wagon
  public class Debris : EnemyCharacter
  {
    // All of the death messages for this object
    public static readonly string[] DEATH_MESSAGES =
    {
      "* died when the wagon collided with some debris.",
      "* was killed when the wagon ran into some debris.",
      "* was knocked out of the wagon when it struck some debris.  He hit his head on a rock and died.",
      "* was knocked out of the wagon when it struck some debris.  The ox stepped on his head.",
      "* fell out of the wagon and hit is head.  He saw pretty flowers and birds.  Then the ox walked over him.",
      "* fell out of the wagon and was decapitated by the wagon wheels.",
      "* fell out of the wagon and landed head first on a rock.",
      "* fell out of the wagon and had his chest crushed under the wheels.",
      "* fell out of the wagon and rolled down a cliff.",
      "* was killed in a collision with some debris.",
    };

    // How many particles are in the spray if it hits something
    public const int PARTICLE_AMOUNT = 30;

    public Debris(ActionScene scene, Vector2 position)
      : base(scene, scene.Game.SingleWhitePixel, position)
    {
      // Debris moves with the scrolling scene rather than by its own velocity.
      ScrollWithScene = true;
      // Random flips on each axis give varied looks from the same sprite.
      FlipHorizontally = Game.Random.Next(2) == 1;
      FlipVertically = Game.Random.Next(2) == 1;
    }

    /// <summary>
    /// Left empty, so touching the player does nothing through this method.
    /// </summary>
    public override void CollideWithCharacter(PlayerCharacter c)
    {
      // Don't collide with the player
    }

    /// <summary>
    /// Left empty, so bullets do not hit or destroy debris.
    /// </summary>
    public override void CollideWithProjectile(Projectile p)
    {
      // Don't collide with bullets
    }

    // Spray particles when dying
    public override void Die(DamageType state)
    {
      Spray(PARTICLE_AMOUNT, Color.Black);

      base.Die(state);
    }

    public override string GenerateDeathMessage()
    {
      // Next(Length) returns 0 to Length - 1, so every index is valid and any message may be
      // picked.
      return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
    }
  }
}
