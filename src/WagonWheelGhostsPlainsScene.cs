/*
 * Runs one step of an on-foot chain of scenes in which a party member must reach a wagon wheel
 * guarded by ghosts. The chain is a list of factories that each build a scene for a given member,
 * plus this scene's position in that list. Taking the wheel moves to the next factory with the
 * same member. Losing a member restarts the chain from the first factory with another living
 * member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class WagonWheelGhostsPlainsScene: OnFootScene
  {
    public const string GAME_OVER_MESSAGE = "Their journey ended there.  The buffalo ghosts haunted the wagon wheel.";
    public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ went to fetch the wheels.";

    public const double NUM_GHOSTS = 10;
    public const double DISTANCE_THRESHOLD = 20;

    private List<Func<PartyMember, Scene>> sequence;
    private int index;

    /// <summary>
    /// index+1 must be a valid position in sequence for when the wheel is taken.
    /// </summary>
    public WagonWheelGhostsPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember, List<Func<PartyMember, Scene>> sequence, int index): base(game, emigrantParty, partyMember)
    {
      this.sequence = sequence;
      this.index = index;

      Backdrop = new PlainsBackdrop(this);
      // The member starts a quarter of the way across and the wheel three quarters across, both
      // vertically centred.
      PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X*3/4f + PlayArea.Max.X*1/4f, PlayArea.Center.Y));

      WagonWheel ww = new WagonWheel(this, Vector2.Zero);
      ww.MoveCenterTo(new Vector2(PlayArea.Min.X*1/4f + PlayArea.Max.X*3/4f, PlayArea.Center.Y));
      // The wheel sits in Powerups, so CheckForWin can tell when it is gone.
      Powerups.Add(ww);

      Components.Add(new Powerups(this, powerups: 1));

      // Each of the ten attempts places a ghost and keeps it only if it overlaps no enemy already
      // added and lies more than 20 from the player, so fewer than ten may appear.
      for (int i = 0; i < NUM_GHOSTS; i++)
      {
        Ghost g = new Ghost(this, Vector2.Zero);        
        PlaceInPlayArea(g);
        if (!EnemyCharacters.Any((og)=>{return og.Bounds.Intersects(g.Bounds);}))
          if (g.Bounds.Distance(PlayerCharacter.Bounds) > DISTANCE_THRESHOLD)
            EnemyCharacters.Add(g);
      }
    }

    public override void GameOver()
    {
      if (EmigrantParty.AllDead)
      {
        string text = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
        SwitchTo = new MessageScreen(Game, text, new GameOverScreen(Game));
      }
      else
      {
        string text = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
        text = PartyMember.FormatMessage(text);
        PartyMember nextMember = EmigrantParty.RandomAliveMember();
        // Replaces the "@" in the message with the name of the member who goes next.
        text = text.Replace("@", nextMember.Name);
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
        // Restarts the chain at sequence[0] with the new member.
        SwitchTo = new MessageScreen(Game, text, sequence[0](nextMember));
      }
    }
    
    public override void CheckForWin()
    {
      if (Powerups.Count(a => a is WagonWheel) == 0)
        SwitchTo = sequence[index+1](PartyMember);
    }
  }
}
