/*
 * A bullet-like projectile that passes black and aqua as its colors to the base and picks a random
 * death message from a fixed list of ten.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class SquidInk : BulletLikeProjectile
  {
    public static readonly string[] DEATH_MESSAGES = new string[] {
      "* was killed by a blast of squid ink.",
      "A blast of squid ink blinded *, causing him to panic and drown.",
      "A blast of acidic squid ink melted *'s face.",
      "* was killed by squid ink.",
      "* drowned in a blast of squid ink.",
      "A blast of squid ink disoriented *, causing him to fall off the wagon and drown.",
      "A blast of squid ink knocked * out of the wagon where he drowned.",
      "A blast of squid ink killed *.",
      "* drowned to death in a blast of squid ink.",
      "* inhaled squid ink and died."
    };

    public SquidInk(ActionScene scene, Vector2 position, Vector2 velocity)
      : base(scene, position, velocity, new Color[] { 
        Color.Black, 
        Color.Aqua
      })
    {
      // Nothing to do
    }

    public override string GenerateDeathMessage()
    {
      // Next with the array length returns an index from 0 to one less than the length, so every
      // message can be chosen and none is out of range.
      return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
    }
  }
}
