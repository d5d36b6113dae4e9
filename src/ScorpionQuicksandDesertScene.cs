using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
  // OnFootScene where players are stuck in quicksand while getting attacked
  // by giant scorpions, but the attack stops after a certain amount of time
  public class ScorpionQuicksandDesertScene : QuicksandDesertScene
  {
    public const string TRANSITION_MESSAGE = "Somehow he pulled himself out of the quicksand and returned to the wagon.";
    public const string GAME_OVER_MESSAGE = "Their journey ended there.  *'s body was quickly swallowed by the quicksand.";
    public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";
    /// <summary>
    /// Chance per Update call that a scorpion is spawned, while any remain to spawn.
    /// </summary>
    public const double SCORPION_P = .1;
    /// <summary>
    /// Total scorpions spawned; the attack ends once all of them have spawned and been killed.
    /// </summary>
    public const int NUM_SCORPIONS = 50;
    private int scorpionsLeft;

    public ScorpionQuicksandDesertScene(Game game, EmigrantParty emigrantParty,
      PartyMember partyMember)
      : base(game, emigrantParty, partyMember)
    {
      scorpionsLeft = NUM_SCORPIONS;
    }

    // Go to the game over scene when the game is over
    public override void GameOver()
    {
      // Every party member died
      if (EmigrantParty.AllDead)
      {
        string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
        SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
      }

      // Only this party member died
      else
      {
        string partyMemberMessage =
          EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
        partyMemberMessage = PartyMember.FormatMessage(partyMemberMessage);

        // The surviving party goes back to the wagon's own weapon, dropping any powerup weapon
        // picked up on foot.
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

        SwitchTo = new MessageScreen(Game, partyMemberMessage,
          new PostOnFootDesertTransitionScene(Game, EmigrantParty));
      }
    }

    // Go to the win scene when the player has won
    public override void CheckForWin()
    {
      // Both checks are needed: the enemy list is empty between spawns, before all NUM_SCORPIONS
      // have appeared.
      if (EnemyCharacters.Count == 0 && scorpionsLeft == 0)
      {
        string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        message = PartyMember.FormatMessage(message);
        SwitchTo = new MessageScreen(Game, message,
          new PostOnFootDesertTransitionScene(Game, EmigrantParty));
      }
    }

    // Update the scene
    public override void Update(ControlState state)
    {
      // Possibly place a scorpion
      if (scorpionsLeft > 0 && Game.Random.NextDouble() > (1 - SCORPION_P))
      {
        scorpionsLeft--;

        GiantScorpion scorpion = new GiantScorpion(this, Vector2.Zero);
        // Created at zero and then moved, so the scorpion enters from below or beside the play
        // area.
        PlaceBelowOrSideOfPlayArea(scorpion);
        EnemyCharacters.Add(scorpion);
      }

      // Spawning happens before the base update so the new scorpion is updated in the same frame.
      base.Update(state);
    }
  }
}
