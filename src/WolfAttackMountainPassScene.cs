using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
  /// <summary>
  /// Wagon Adventure play scene
  /// </summary>
  public class WolfAttackMountainPassScene : WagonScene {
    /// <summary>
    /// Places where a hunting critter shows up.
    /// </summary>
    public const double CRITTER_P = 0.02;

    /// <summary>
    /// Places where the wolves are encountered.
    /// </summary>
    public const double WOLVES_P = 0.015;

    /// <summary>
    /// Number of wolves.
    /// </summary>
    public const int NUM_WOLVES = 10;

    /// <summary>
    /// Transition to the game over screen.
    /// </summary>
    public const string GAME_OVER_MESSAGE =
      "The party's journey ended there.  The wolves ate the bodies.";

    /// <summary>
    /// Spawns the wolves over time and tracks how many are still to come.
    /// </summary>
    private Wolves wolves;

    public WolfAttackMountainPassScene(Game game, EmigrantParty emigrantParty)
                                 : base(game, emigrantParty) {
      Backdrop = new MountainPassBackdrop(this);

      // Player wagon at the center of the play area.
      PlayerCharacter.MoveCenterTo(new Vector2(
        PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3,
        PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));

      Components.Add(new MountainHuntingCritters(this, CRITTER_P));
      Components.Add(new Powerups(this, 3));

      ScrollingVelocity = new Vector2(-1, 0);

      // Add the wolves.
      wolves = new Wolves(this, WOLVES_P, NUM_WOLVES);
      Components.Add(wolves);
    }


    public override void GameOver() {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                                   new GameOverScreen(Game));
    }


    public override void CheckForWin() {
      // Won only when every wolf has spawned and none is still alive; other enemy types do not
      // block the win.
      if (wolves.WolvesLeft == 0) {
        if (EnemyCharacters.Count(c => c is Wolf) == 0) {
          // The string is the unlock name passed to the survival unlock screen.
          SwitchTo = new SurvivalUnlockScreen(Game, "Howlin Good Time",
                                              new RecoveryMountainPassScene(
                                                Game, EmigrantParty));
        }
      }
    }
  }
}
