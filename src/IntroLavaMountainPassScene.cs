/*
 * Runs a short three-second wagon scene in a volcano pass while the view scrolls left at speed
 * two. A lava flow placed at the play area's top-left corner acts as an enemy. When time runs out,
 * a coin flip picks either the burning wolves scene or the lava hunting scene, each introduced by
 * its own message.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class IntroLavaMountainPassScene: WagonScene
  {
    public const int LENGTH = 3;

    public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The wagon was quickly consumed by the lava.";
    public const string TRANSITION_MESSAGE_A = "Wolves, burning alive, ran out from the lava flow.";
    public const string TRANSITION_MESSAGE_B = "Animals too ran from the lava in panic.";

    private int countDown;

    public IntroLavaMountainPassScene(Game game, EmigrantParty emigrantParty): base(game, emigrantParty)
    {
      Backdrop = new VolcanoBackdrop(this);
      PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X*1/3f + PlayArea.Max.X*2/3f, PlayArea.Min.Y*1/2f + PlayArea.Max.Y*1/2f));

      ScrollingVelocity = new Vector2(-2, 0);

      // The lava flow is added directly as an enemy character rather than through a spawner.
      LavaFlow lf = new LavaFlow(this, PlayArea.Min);
      EnemyCharacters.Add(lf);

      countDown = LENGTH * Game.TICKS_PER_SECOND;
    }

    public override void GameOver()
    {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
    }
    
    public override void CheckForWin()
    {
      countDown = Math.Max(countDown-1, 0);
      if (countDown == 0)
      {
        // Next(2) returns 0 or 1 with equal odds.
        if (Game.Random.Next(2) == 0)
        {
          string text = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
          SwitchTo = new MessageScreen(Game, text, new WolvesOnFireMountainPassScene(Game, EmigrantParty));
        }
        else
        {
          string text = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
          SwitchTo = new MessageScreen(Game, text, new HuntingLavaMountainPassScene(Game, EmigrantParty));
        }
      }
    }
  }
}
