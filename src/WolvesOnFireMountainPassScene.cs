/*
 * Runs a ten-second volcano wagon scene with a lava flow and burning wolves spawning at 0.5, while
 * the view scrolls left at speed two and three powerups are available. Surviving leads to the lava
 * bombs scene; losing ends the game.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class WolvesOnFireMountainPassScene: WagonScene
  {
    public const int LENGTH = 10;

    public const double WOLVES_P = 0.5;

    public const string GAME_OVER_MESSAGE = "The party's journey ended there in lava and burning wolf fur.";
    public const string TRANSITION_MESSAGE = "Volcanic bombs rained down from above.";

    private int countDown;

    public WolvesOnFireMountainPassScene(Game game, EmigrantParty emigrantParty): base(game, emigrantParty)
    {
      Backdrop = new VolcanoBackdrop(this);
      PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X*1/3f + PlayArea.Max.X*2/3f, PlayArea.Min.Y*1/2f + PlayArea.Max.Y*1/2f));

      ScrollingVelocity = new Vector2(-2, 0);

      // Anchors the lava flow at the play area's top-left and adds it directly as an enemy.
      LavaFlow lf = new LavaFlow(this, PlayArea.Min);
      EnemyCharacters.Add(lf);

      Components.Add(new WolvesOnFire(this, WOLVES_P));
      Components.Add(new Powerups(this, powerups: 3));

      countDown = LENGTH * Game.TICKS_PER_SECOND;
    }

    public override void GameOver()
    {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
    }
    
    public override void CheckForWin()
    {
      // Counts down one tick per CheckForWin call, clamped at zero.
      countDown = Math.Max(countDown-1, 0);
      if (countDown == 0)
      {
        string text = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        SwitchTo = new MessageScreen(Game, text, new LavaBombsMountainPassScene(Game, EmigrantParty));
      }
    }
  }
}
