/*
 * Runs a timed wagon scene over a magical field where angry unicorns spawn while the view scrolls
 * left. Surviving twenty seconds' worth of ticks leads to the dragon battle, and losing ends the
 * game.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class AngryUnicornMagicalFieldScene: WagonScene
  {
    public const double UNICORN_P = 0.075;
    public const int LENGTH = 20;

    public const string TRANSITION_MESSAGE = "Then a dragon attacked them.";
    public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The unicorns played with the corpses.";

    private int countDown;

    public AngryUnicornMagicalFieldScene(Game game, EmigrantParty emigrantParty): base(game, emigrantParty)
    {
      Backdrop = new MagicalFieldBackdrop(this);
      // Centres the wagon one third of the way across the play area and halfway down; with X
      // running from 0 to 300, the centre X is 100.
      PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X*2/3f + PlayArea.Max.X*1/3f, PlayArea.Min.Y*1/2f + PlayArea.Max.Y*1/2f));

      ScrollingVelocity = new Vector2(-1, 0);

      Components.Add(new AngryUnicorns(this, UNICORN_P));

      countDown = LENGTH * Game.TICKS_PER_SECOND;
    }

    public override void GameOver()
    {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
    }
    
    public override void CheckForWin()
    {
      // Each CheckForWin call lowers the countdown by one tick, and the clamp keeps it from going
      // below zero.
      countDown = Math.Max(countDown-1, 0);
      if (countDown == 0)
      {
        string text = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        SwitchTo = new MessageScreen(Game, text, new DragonBattleMagicalFieldScene(Game, EmigrantParty));
      }
    }
  }
}
