/*
 * Runs a two-second wagon scene in a stormy mountain pass, with snow spawning at probability 0.5
 * while the view scrolls left. No powerups are given. Once time runs out the snow wolf attack
 * follows, and losing ends the game.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class IntroSnowMountainPassScene: WagonScene
  {
    public const int LENGTH = 2;

    public const double SNOW_P = 0.5;

    public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The wagon was quickly buried under the snow.";
    public const string TRANSITION_MESSAGE = "The wolves were relentless even during the snow storm.";

    private int countDown;

    public IntroSnowMountainPassScene(Game game, EmigrantParty emigrantParty): base(game, emigrantParty)
    {
      Backdrop = new MountainPassBackdrop(this, storm: true);
      // Places the wagon's centre one third of the way across and halfway down the play area.
      PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X*2/3f + PlayArea.Max.X*1/3f, PlayArea.Min.Y*1/2f + PlayArea.Max.Y*1/2f));

      Components.Add(new SnowStorm(this, SNOW_P));

      ScrollingVelocity = new Vector2(-1, 0);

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
        SwitchTo = new MessageScreen(Game, text, new SnowWolfAttackMountainPassScene(Game, EmigrantParty));
      }
    }
  }
}
