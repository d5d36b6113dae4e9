/*
 * Animates a scrolling fire hazard that the player cannot hurt by touching or shooting, and that
 * keeps giving off smoke while alive. Each Update counts down a frame timer, then cycles through
 * three sprites with a random horizontal flip. With some probability it also adds a Smoke object
 * just above its top edge to the scene's background objects. On death it sprays black particles
 * before the base death handling, and its death text is picked at random from a fixed list.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class BrushFire : EnemyCharacter
  {
    public const string SPRITE_A = "Graphics/firea";
    public const string SPRITE_B = "Graphics/fireb";
    public const string SPRITE_C = "Graphics/firec";
    public const int ANIMATE_PERIOD = 3;

    public static readonly string[] DEATH_MESSAGES = new string[] {
      "The smell of * burning to death was nauseating.  Thankfully he died quickly.",
      "* burned to death.",
      "* burned alive.",
      "* was burnt to a crisp.",
      "* was cooked well done.",
      "* flesh turned crispy black.",
      "*'s remains looked like used charcoal.",
      "*'s remains looked like a burnt turkey.",
      "* screamed while his flesh cooked.",
      "* was immolated."

    };

    public const double SMOKE_P = 0.25;
    
    public const int PARTICLE_AMOUNT = 30;

    private Texture2D spriteA, spriteB, spriteC;

    private int counter;

    public BrushFire(ActionScene scene, Vector2 position)
      : base(scene,
        scene.Game.Content.Load<Texture2D>(SPRITE_A),
        position)
    {
      ScrollWithScene = true;
      spriteA = Sprite;
      spriteB = Game.Content.Load<Texture2D>(SPRITE_B);
      spriteC = Game.Content.Load<Texture2D>(SPRITE_C);
      // The counter starts full, so the first frame change happens after ANIMATE_PERIOD updates.
      counter = ANIMATE_PERIOD;
    }

    public override void CollideWithCharacter(PlayerCharacter c)
    {
      // Do nothing
    }

    public override void CollideWithProjectile(Projectile p)
    {
      // Do nothing
    }

    public override void Die(DamageType state)
    {
      // Clouds of smoke
      Spray(PARTICLE_AMOUNT, Color.Black);

      base.Die(state);
    }

    public override void Update(ControlState state)
    {
      // Clamping at zero keeps the counter from going negative; with a period of 3 the sprite
      // changes every third update.
      counter = Math.Max(counter - 1, 0);
      if (counter == 0)
      {
        // Move to the next frame
        if (Sprite == spriteA)
        {
          Sprite = spriteB;
        }
        else if (Sprite == spriteB)
        {
          Sprite = spriteC;
        }
        else
        {
          // Any sprite other than A or B, including C, wraps back to A.
          Sprite = spriteA;
        }

        // Flicker
        FlipHorizontally = Game.Random.Next(2) == 1;

        // Restart the counter
        counter = ANIMATE_PERIOD;
      }

      // With SMOKE_P at 0.25, about one update in four adds a puff.
      if (Game.Random.NextDouble() < SMOKE_P)
      {
        // Random x coordinate within the fire
        float x = (float)Game.Random.NextDouble() * Bounds.Width + Bounds.X;
        // Launch some smoke
        Smoke smoke = new Smoke(Scene, Vector2.Zero);
        // The smoke's center is half its height above the fire's top, so its bottom edge rests on
        // the fire.
        smoke.MoveCenterTo(new Vector2(
          x,
          Bounds.Min.Y - smoke.Bounds.Height / 2
        ));
        Scene.BackgroundObjects.Add(smoke);
      }

      base.Update(state);
    }

    public override string GenerateDeathMessage()
    {
      return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
    }
  }
}
