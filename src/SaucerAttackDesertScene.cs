using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  // WagonScene where players are ambushed by a saucer
  public class SaucerAttackDesertScene : WagonScene
  {
    public const string GAME_OVER_MESSAGE = "The party's journey ended there.  A saucer landed and took the remains back to the pyramid where the green men desecrated them.";
    /// <summary>
    /// Height of the sky band; the saucer is centred vertically inside it.
    /// </summary>
    public const float SKY_HEIGHT = 45;

    public SaucerAttackDesertScene(Game game, EmigrantParty emigrantParty)
      : base(game, emigrantParty)
    {
      Backdrop = new DesertBackdrop(this, SKY_HEIGHT);

      // Two thirds Min plus one third Max puts the wagon a third of the way across and halfway
      // down.
      PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X * 2.0f / 3.0f) + (PlayArea.Max.X * 1.0f / 3.0f), (PlayArea.Min.Y * 1.0f / 2.0f) + (PlayArea.Max.Y * 1.0f / 2.0f)));

      Components.Add(new Powerups(this, 3));

      ScrollingVelocity = new Vector2(-2, 0);

      // Add the saucer flying from off the left side of the screen
      Saucer saucer = new Saucer(this, Vector2.Zero);
      // A negative X of its own width starts the saucer just off the left edge, centred in the sky
      // band.
      saucer.MoveTo(new Vector2(-saucer.Bounds.Width, (SKY_HEIGHT / 2) - saucer.Bounds.Height / 2));
      EnemyCharacters.Add(saucer);
    }

    // Go to the game over screen when the game is over
    public override void GameOver()
    {
      string message = EmigrantParty.FormatMessage(GAME_OVER_MESSAGE);
      SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
    }

    // Go to the win screen when the player has won
    public override void CheckForWin()
    {
      if (EnemyCharacters.Count == 0)
      {
        // Waits for any explosions to finish so the saucer's death plays out before the unlock
        // screen.
        if (BackgroundObjects.Count(b => b is Explosion) == 0)
        {
          SwitchTo = new WagonUnlockScreen(Game, new AlienWagonType(Game),
            new PostOnFootDesertTransitionScene(Game, EmigrantParty));
        }
      }
    }
  }
}
