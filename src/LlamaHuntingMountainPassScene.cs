/*
 * Runs a timed wagon scene in the mountain pass with llamas and three powerups, scrolling left.
 * When the countdown runs out it always moves on to a wolf attack scene. Any game over here ends
 * the whole game, with no branch for surviving members.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class LlamaHuntingMountainPassScene : WagonScene
  {
    public const double CRITTER_P = 0.25;

    public const int TIME = 10;

    public const string TRANSITION_MESSAGE = "A pack of wolves smelled the blood.";
    public const string GAME_OVER_MESSAGE = "The party's journey ended there amongst the horde of llamas.";

    // Time until transition message is shown
    private int counter;

    public LlamaHuntingMountainPassScene(Game game, EmigrantParty emigrantParty)
      : base(game, emigrantParty)
    {
      Backdrop = new MountainPassBackdrop(this);

      // One third of the way across and halfway down the play area.
      PlayerCharacter.MoveCenterTo(new Vector2(
        PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3,
        PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2
      ));

      // Add llamas
      Components.Add(new Llamas(this, CRITTER_P));

      // Add the powerups
      Components.Add(new Powerups(this, 3));

      ScrollingVelocity = new Vector2(-1, 0);

      // Ten seconds' worth of ticks; the scene has no other win condition.
      counter = Game.TICKS_PER_SECOND * TIME;
    }

    public override void GameOver()
    {
      // Game over for sure.
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
    }

    public override void CheckForWin()
    {
      // Handle transition messages
      counter = Math.Max(counter - 1, 0);
      if (counter == 0)
      {
        // Show the transition screen
        string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        SwitchTo = new MessageScreen(Game, message, new WolfAttackMountainPassScene(Game, EmigrantParty));
      }
    }
  }
}
