using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
  /// <summary>
  /// Transition from the during the mushroom trip into the memory trip.
  /// </summary>
  public class InnerDemonTripScene : OnFootScene {
    /// <summary>
    /// Transition message shown before the memory trip.
    /// </summary>
    public const string TRANSITION_MESSAGE =
      "Painful memories bounced around his head.";
    public const string GAME_OVER_MESSAGE =
      "Their journey ended there.  * wandered in the " +
      "forest and eventually starved to death.";
    public const string MEMBER_LOST_MESSAGE =
      "* never returned to the wagon, so they decided to " +
      "carry on without him.";

    /// <summary>
    /// Chance of a demon appearing each turn.
    /// </summary>
    public const double DEMON_P = 0.05;

    /// <summary>
    /// Number of demons to appear.
    /// </summary>
    public const int NUM_DEMONS = 50;

    /// <summary>
    /// Demons not yet spawned; the scene is won only when this is zero and no enemies remain.
    /// </summary>
    private int demonsLeft;

    public InnerDemonTripScene(Game game, EmigrantParty emigrantParty,
                               PartyMember partyMember)
                             : base(game, emigrantParty, partyMember) {
      Backdrop = new MushroomTripBackdrop(this);

      // Player starts at the center of the play area.
      PlayerCharacter.MoveCenterTo(PlayArea.Center);

      Components.Add(new Powerups(this, 3));

      demonsLeft = NUM_DEMONS;
    }


    public override void GameOver() {
      if (EmigrantParty.AllDead) {
        // The "*" placeholder in the message is filled with the lost member's name.
        var message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
        SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
      } else {
        var transitionMessage = EmigrantParty.FormatMessage(
          MEMBER_LOST_MESSAGE);
        transitionMessage = PartyMember.FormatMessage(transitionMessage);
        // Give back the starter weapon.
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
        SwitchTo = new MessageScreen(Game, transitionMessage,
                                     new GoodDayForestScene(Game,
                                                            EmigrantParty));
      }
    }


    public override void CheckForWin() {
      // Both checks are needed, since demons spawn over time and the enemy list can be briefly
      // empty between spawns.
      if (EnemyCharacters.Count == 0 && demonsLeft == 0) {
        var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        message = PartyMember.FormatMessage(message);
        SwitchTo = new MessageScreen(Game, message,
                                     new MemoryTripScene(Game, EmigrantParty,
                                                         PartyMember));
      }
    }


    public override void Update(ControlState state) {
      // Chance to spawn more demons.
      if (demonsLeft > 0 && Game.Random.NextDouble() > (1 - DEMON_P)) {
        demonsLeft--;
        var enemy = new InnerDemon(this, Vector2.Zero);
        // Spawned outside the visible area so the demon walks in rather than appearing on top of
        // the player.
        PlaceOutsidePlayArea(enemy);
        EnemyCharacters.Add(enemy);
      }

      base.Update(state);
    }
  }
}
