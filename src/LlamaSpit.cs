/*
 * Defines a bullet-like spit projectile drawn in black and white that deals normal damage. Its
 * death message is chosen at random from ten lines.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  public class LlamaSpit: BulletLikeProjectile
  {
    /// <summary>
    /// The index is drawn from the array length, so adding or removing lines needs no other change.
    /// </summary>
    public static readonly string[] DEATH_MESSAGES = new string[] {"* choked to death on llama spit.",
                                                                   "Llama spit got in *'s eyes causing him to fall under the wagon wheels.",
                                                                   "Llama spit blinded *, sending him toppling off the wagon and head first into a large rock.",
                                                                   "Llama spit went into *'s mouth causing him to die of gross.",
                                                                   "* was killed by high velocity llama spit.",
                                                                   "* got llama spit all over him.  He died of embarassment.",
                                                                   "* died of llama spit and humiliation.",
                                                                   "*'s face got coated by a thick layer of llama spit, causing him to suffocate.",
                                                                   "* drowned to death in llama spit.",
                                                                   "Llama spit disoriented *, causing him to fall off the wagon and off a cliff."};

    /// <summary>
    /// The damage type is set after the base constructor runs, so it overrides any value the base
    /// assigned.
    /// </summary>
    public LlamaSpit(ActionScene scene, Vector2 position, Vector2 velocity): base(scene, position, velocity, new Color[] {Color.Black, Color.White})
    {
      DamageType = DamageType.NORMAL;
    }

    public override string GenerateDeathMessage()
    {
      // Next(10) gives 0 to 9, covering all ten lines with equal odds.
      return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
    }
  }
}
