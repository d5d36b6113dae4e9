/*
 * Runs an on-foot night scene in which one party member fights a herd of angry buffalo that
 * arrives in five waves, with three powerups to collect. Losing sends the party on without that
 * member unless everyone is dead. Clearing every wave unlocks the "Pain on the Plain" survival
 * mode, then the journey resumes on the plains.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  public class AngryBuffaloNightPlainsScene: OnFootScene
  {
    public const string TRANSITION_MESSAGE = "* really hated buffalo.";
    public const string GAME_OVER_MESSAGE = "Their journey ended there.  The angry buffalo played with *'s corpse.";
    public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

    public const int NUM_WAVES = 5;

    private AngryBuffaloHerd herd;

    public AngryBuffaloNightPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember member): base(game, emigrantParty, member)
    {
      Backdrop = new NightPlainsBackdrop(this);
      PlayerCharacter.MoveCenterTo(PlayArea.Center);

      Components.Add(new Powerups(this, powerups: 3));

      herd = new AngryBuffaloHerd(this, NUM_WAVES, 0.025);
      Components.Add(herd);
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
        // When the member is lost, the party's weapon goes back to the wagon type's default before
        // play continues.
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
        SwitchTo = new MessageScreen(Game, text, new GoodDayPlainsScene(Game, EmigrantParty));
      }
    }
    
    public override void CheckForWin()
    {
      // Winning needs both an empty enemy list and a herd with no waves left, so an empty screen
      // while the herd still has waves does not end the scene.
      if (EnemyCharacters.Count == 0 && herd.WavesLeft == 0)
      {
        string text = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        text = PartyMember.FormatMessage(text);
        SwitchTo = new SurvivalUnlockScreen(Game, "Pain on the Plain", new MessageScreen(Game, text, new GoodDayPlainsScene(Game, EmigrantParty)));
      }
    }
  }
}
