/*
 * Defines a snake enemy that slithers left in a sine-wave path at constant speed, scrolls with the
 * scene and is kept within the play area's vertical bounds. Its sprite flips vertically every
 * FLIP_PERIOD updates, and a random death message is picked when it kills someone.
 */
namespace WagonAdventure
{
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Graphics;

  public class Snake : Animal
  {
    public const string SPRITE = "Graphics/snake";

    public const float SPEED = 0.75f;

    public const int FLIP_PERIOD = 15;

    public const int SINE_PERIOD = 90;

    public static readonly string[] DEATH_MESSAGES = 
      {
        "* died of snakebite.",
        "* felt a burning sensation wash over his body as the poison paralyzed him.  He died shortly after.",
        "A snake bite killed *.",
        "A snake bit *'s hand.  He begun vomiting blood.  Then he died.",
        "A snake bit *'s foot.  The wound swelled up and burst, leaking pus and blood.  Then he died.",
        "* died from complications related to a snakebite.",
        "A snake bit *'s ankle.  He immediately fell ill, sweating and shivering.  He died soon after.",
        "The poison from the snake bite sent * on a spirit journey.  He talked to his spirit animal, a mongoose.  Then he died.",
        "A snake bite killed *.",
        "* was killed by a snake bite."
      };

    private int flipCounter;

    private int counter;

    public Snake(ActionScene scene, Vector2 position)
      : base(scene, scene.Game.Content.Load<Texture2D>(Snake.SPRITE), position, 1)
    {
      this.ScrollWithScene = true;
      this.Velocity = new Vector2(-Snake.SPEED, 0);
      this.flipCounter = FLIP_PERIOD;
      // A random starting phase keeps snakes spawned together from weaving in step.
      this.counter = this.Game.Random.Next(Snake.SINE_PERIOD);
    }

    public override void Update(ControlState state)
    {
      this.flipCounter = System.Math.Max(this.flipCounter - 1, 0);
      if (this.flipCounter <= 0)
      {
        this.flipCounter = Snake.FLIP_PERIOD;
        this.FlipVertically = !this.FlipVertically;
      }

      // The direction is (-1, sine of the phase), and normalising it keeps the speed at SPEED. At
      // counter 0 the velocity is (-0.75, 0); at counter 22 the sine is about 1, which gives about
      // (-0.53, 0.53).
      var velocity = new Vector2(-1, (float)System.Math.Sin(this.counter * 2 * System.Math.PI / Snake.SINE_PERIOD));
      velocity.Normalize();
      velocity *= Snake.SPEED;
      this.Velocity = velocity;

      this.counter++;
      base.Update(state);

      // Applied after the base update has moved the snake, so the final position keeps to the play
      // area's vertical limits.
      this.ConstrainYToPlayArea();
    }

    public override string GenerateDeathMessage()
    {
      return Snake.DEATH_MESSAGES[this.Game.Random.Next(Snake.DEATH_MESSAGES.Length)];
    }
  }
}
