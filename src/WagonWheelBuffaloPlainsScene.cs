/*
 * Runs an on-foot plains level in which a party member must reach a wagon wheel across a field of
 * buffalo. The scene is one step in a chain of scene factories. Picking up the wheel builds the
 * next step for the same member, while losing with survivors restarts the chain from its first
 * step with another living member.
 */
namespace WagonAdventure
{
  using System.Collections.Generic;
  using System.Linq;

  using Microsoft.Xna.Framework;

  public class WagonWheelBuffaloPlainsScene : OnFootScene
  {
    public const string GAME_OVER_MESSAGE = "Their journey ended there.  The buffalo trampled *'s body and the wagon wheel.";

    public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ went to fetch the wheels.";

    public const double NUM_BUFFALOS = 100;

    public const double DISTANCE_THRESHOLD = 10;

    /// <summary>
    /// Factories indexed by step; each takes the walking member and returns that step's scene.
    /// </summary>
    private List<System.Func<PartyMember, Scene>> sequence;

    private int index;

    public WagonWheelBuffaloPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember, List<System.Func<PartyMember, Scene>> sequence, int index)
      : base(game, emigrantParty, partyMember)
    {
      this.sequence = sequence;
      this.index = index;
      this.Backdrop = new PlainsBackdrop(this);
      this.PlayerCharacter.MoveCenterTo(
        new Vector2(
          (PlayArea.Min.X * (3 / 4.0f)) + (PlayArea.Max.X * (1 / 4.0f)),
          (PlayArea.Center.Y)));

      var wagonWheel = new WagonWheel(this, Vector2.Zero);
      wagonWheel.MoveCenterTo(
        new Vector2(
          (PlayArea.Min.X * (1 / 4.0f)) + (PlayArea.Max.X * (3 / 4.0f)),
          (PlayArea.Center.Y)));
      // The wheel goes into the Powerups list, and CheckForWin wins once no WagonWheel is left
      // there.
      this.Powerups.Add(wagonWheel);
      this.Components.Add(new Powerups(this, 1));

      // Tries 100 random placements. A buffalo is kept only if it overlaps no enemy already
      // present and lies more than DISTANCE_THRESHOLD from the player, so fewer than 100 may
      // appear.
      for (var i = 0; i < NUM_BUFFALOS; i++)
      {
        var b = new Buffalo(this, Vector2.Zero);
        this.PlaceInPlayArea(b);
        if (!this.EnemyCharacters.Any(ob => ob.Bounds.Intersects(b.Bounds)))
        {
          if (b.Bounds.Distance(this.PlayerCharacter.Bounds) > DISTANCE_THRESHOLD)
          {
        this.EnemyCharacters.Add(b);
      }
    }
      }
    }

    public override void GameOver()
    {
      string message;
      if (this.EmigrantParty.AllDead)
      {
        message = this.PartyMember.FormatMessage(GAME_OVER_MESSAGE);
        this.SwitchTo = new MessageScreen(this.Game, message, new GameOverScreen(this.Game));
      }
      else
      {
        var message2 = this.EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
        message2 = this.PartyMember.FormatMessage(message2);
        var newPartyMember = this.EmigrantParty.RandomAliveMember();
        message2 = message2.Replace("@", newPartyMember.Name);
        // The new walker starts with the wagon type's weapon, and no day is added on this path.
        this.EmigrantParty.Weapon = this.EmigrantParty.WagonType.Weapon;
        this.SwitchTo = new MessageScreen(this.Game, message2, this.sequence[0](newPartyMember));
    }
    }

    public override void CheckForWin()
    {
      if (this.Powerups.Count((a => a is WagonWheel)) == 0)
      {
        // The sequence must have an entry at index + 1 for this switch to work.
        this.SwitchTo = this.sequence[this.index + 1](this.PartyMember);
      }
    }
  }
}
