/*
 * Enemy that points its velocity at the player's center on each update at a fixed speed, then runs
 * the Animal base update; it starts with one hit point, passes FOOD_AMOUNT to the base, and
 * returns a random line from its death message list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  // A giant scorpion that crawls toward the player
  public class GiantScorpion : Animal
  {
    public const string SPRITE = "Graphics/scorpion";
    public const int HEALTH = 1;
    public const float SPEED = .75f;
    public const int FOOD_AMOUNT = 1;
    /// <summary>
    /// Within this distance of the player, the velocity is left as it was, which also keeps the
    /// division below from using a zero length.
    /// </summary>
    public const float DISTANCE_THRESHOLD = 3;

    public static readonly string[] DEATH_MESSAGES =
    {
      "There are scorpions on every continent except Antartica.  The one that killed * was in North America.",
      "A giant scorpion grabbed * with its claws, stung and paralyzed him, and proceeded to eat him alive.",
      "A giant scorpion pulled * apart with its claws.",
      "* was killed by a giant scorpion.",
      "A giant scorpion stung *, killing him.",
      "Some cultures consider scorpions a delicacy.  The giant scorpion considered * a delicacy.",
      "A giant scorpion stung * in his face, killing him instantly.",
      "A giant scorpion held * in place with its claws then stung * in the eye, stabbing into his brain.",
      "* was stung by a giant scorpion.",
      "A giant scorpion ate * alive.",
    };
    
    public GiantScorpion(ActionScene scene, Vector2 position)
      : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position,
      FOOD_AMOUNT)
    {
      ScrollWithScene = true;
      Health = HEALTH;
    }

    public override void Update(ControlState controlState)
    {
      BoundingRectangle bounds = Scene.PlayerCharacter.Bounds;
      Vector2 target = bounds.Center;
      target -= Bounds.Center;
      float length = target.Length();
      if (length > DISTANCE_THRESHOLD)
      {
        // Dividing the offset by its length gives a unit direction scaled to SPEED; for a player
        // 30 right and 40 down, length is 50 and velocity becomes (0.45, 0.6).
        Velocity = (target * SPEED) / length;
      }

      base.Update(controlState);
    }

    public override string GenerateDeathMessage()
    {
      return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
    }
  }
}
