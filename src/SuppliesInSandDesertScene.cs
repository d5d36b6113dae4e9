/*
 * On-foot desert scene in which one party member gathers abandoned supplies. The constructor flips
 * a coin between flamethrower and bow pickups. It places NUM_GUNS of them plus one health pickup,
 * each clear of the player and of the others. When the powerup list is empty, the same coin flip
 * picks the quicksand or the giant ant follow-up. If the member falls, GameOver either ends the
 * game or sends the rest of the party on with the starter weapon restored.
 */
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
  public class SuppliesInSandDesertScene : OnFootScene {
    /// <summary>
    /// Transitions to the encounters in the desert.
    /// </summary>
    public const string TRANSITION_MESSAGE_A =
      "* then realized why the supplies were left there.  " +
      "He was in quicksand.";
    public const string TRANSITION_MESSAGE_B =
      "* then realized why the supplies were left there.  " +
      "He was in a giant ant hill of giant ants.";

    /// <summary>
    /// Transition to the game over scene.
    /// </summary>
    public const string GAME_OVER_MESSAGE = "Their journey ended there.";

    /// <summary>
    /// Transition to the wagon after the party member is lost.
    /// </summary>
    public const string MEMBER_LOST_MESSAGE =
      "When * did not return to the wagon they decided to " +
      "carry on without him.";

    /// <summary>
    /// Number of weapon powerups to be found.
    /// </summary>
    public const int NUM_GUNS = 2;

    /// <summary>
    /// Flamethrower or bow?
    /// </summary>
    private bool flamethrower;

    public SuppliesInSandDesertScene(Game game,
                                     EmigrantParty emigrantParty,
                                     PartyMember partyMember)
                            : base(game, emigrantParty, partyMember) {
      Backdrop = new DesertBackdrop(this);

      // Player makes his way across the area.
      PlayerCharacter.MoveCenterTo(PlayArea.Center);

      // Add powerups.
      flamethrower = Game.Random.Next(2) == 1;
      // Each pass creates a fresh powerup of the type chosen above, so both guns match.
      for (int i = 0; i < NUM_GUNS; i++) {
        Powerup powerup =
          flamethrower ? (Powerup)new FlamethrowerPowerup(this, Vector2.Zero) :
               (Powerup)new BowPowerup(this, Vector2.Zero);
        // Rerolls the position until it clears the player and every powerup already placed; there
        // is no attempt limit, so the safe area must have free room.
        do {
          PlaceInSafePlayArea(powerup);
        } while (powerup.Bounds.Intersects(PlayerCharacter.Bounds) ||
                 Powerups.Any(op => op.Bounds.Intersects(powerup.Bounds)));
        // Added only after placement, so the overlap test never compares a powerup with itself.
        Powerups.Add(powerup);
      }
      // The health pickup is placed last and is checked against both guns as well.
      var health = new HealthPowerup(this, Vector2.Zero);
      do {
        PlaceInSafePlayArea(health);
      } while (health.Bounds.Intersects(PlayerCharacter.Bounds) ||
               Powerups.Any(op => op.Bounds.Intersects(health.Bounds)));
      Powerups.Add(health);
    }


    public override void GameOver() {
      // Whether anyone is left alive decides between ending the game and continuing without this
      // member.
      if (EmigrantParty.AllDead) {
        var message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
        SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
      } else {
        // Formatted first by the party and then by the lost member, the same order the win
        // messages use.
        var transitionMessage =
          EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
        transitionMessage = PartyMember.FormatMessage(transitionMessage);
        // Give back the starter weapon.
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
        SwitchTo =
          new MessageScreen(Game, transitionMessage,
                            new PostOnFootDesertTransitionScene(Game,
                                                                EmigrantParty));
      }
    }


    /// <summary>
    /// An empty Powerups list means both guns and the health pickup have been taken.
    /// </summary>
    public override void CheckForWin() {
      if (Powerups.Count == 0) {
        // The flag set in the constructor ties the follow-up to the loot: flamethrowers lead to
        // quicksand, bows to the ant hill.
        if (flamethrower) {
          var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
          message = PartyMember.FormatMessage(message);
          SwitchTo =
            new MessageScreen(Game, message,
                              new IntroQuicksandDesertScene(Game,
                                                            EmigrantParty,
                                                            PartyMember));
        } else {
          var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
          message = PartyMember.FormatMessage(message);
          SwitchTo =
            new MessageScreen(Game, message,
                              new AntSwarmDesertScene(Game, EmigrantParty,
                                                PartyMember));
        }
      }
    }
  }
}
