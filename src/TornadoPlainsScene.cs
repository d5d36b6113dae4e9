using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
  /// <summary>
  /// Wagon Adventure play scene
  /// </summary>
  public class TornadoPlainsScene : WagonScene {
    /// <summary>
    /// Places where rain is in effect.
    /// </summary>
    public const double RAIN_P = 0.5;

    /// <summary>
    /// Time before the tornado arrives.
    /// </summary>
    public const int LENGTH = 3;

    /// <summary>
    /// Transition before the scene ends.
    /// </summary>
    public const string TRANSITION_MESSAGE =
      "The wagon was picked up by the tornado...";

    /// <summary>
    /// Transition scene to the game over scene.
    /// </summary>
    public const string GAME_OVER_MESSAGE =
      "The party's journey ended there. " +
      "The wagon was pulled apart by the tornado.";

    /// <summary>
    /// Seconds remaining before the tornado arrives.
    /// </summary>
    private int countDown;

    public TornadoPlainsScene(Game game, EmigrantParty emigrantParty)
                            : base(game, emigrantParty) {
      Backdrop = new TornadoPlainsBackdrop(this);

      // Player wagon at the center of the play area.
      PlayerCharacter.MoveCenterTo(new Vector2(
        PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3,
        PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));

      ScrollingVelocity = new Vector2(-2, 0);

      Components.Add(new RainStorm(this, RAIN_P));

      // The countdown is measured in updates: LENGTH seconds times the update rate.
      countDown = LENGTH * Game.TICKS_PER_SECOND;
    }


    public override void GameOver() {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                                   new GameOverScreen(Game));
    }


    public override void CheckForWin() {
      // Surviving until the countdown ends counts as a win; there is nothing to defeat.
      countDown = Math.Max(countDown - 1, 0);

      if (countDown == 0) {
        var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        // Unlike the on-foot scenes, this win message has no party-member placeholder to fill.
        SwitchTo = new MessageScreen(Game, message,
                                     new InTornadoScene(Game, EmigrantParty));
      }
    }
  }
}
