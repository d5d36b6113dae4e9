/*
 * Base for short wagon scenes in which a sick party member recovers. The constructor picks the
 * first living member with a disease, advances the day, announces the recovery and clears the
 * disease. That member is then healed in steps until the timer runs out, and the subclass's
 * SwitchScenes picks what follows.
 */
namespace WagonAdventure
{
  using Microsoft.Xna.Framework.Audio;

  using System.Linq;

  public abstract class RecoveryScene : WagonScene
  {
    public const string GAME_OVER_MESSAGE = "The party's journey ended there.";

    public const string SOUND = "Sounds/powerup";

    public const int TIME = 5;

    /// <summary>
    /// One fifth of the scene length in ticks, so up to five heals happen as the counter passes 4P,
    /// 3P, 2P, P and 0.
    /// </summary>
    public const int PERIOD = TIME * Game.TICKS_PER_SECOND / 5;

    public const int MAX_DAYS = 10;

    private PartyMember member;

    private int counter;

    private SoundEffect sound;

    public RecoveryScene(Game game, EmigrantParty emigrantParty)
      : base(game, emigrantParty)
    {
      this.sound = this.Game.LoadSound(SOUND);
      this.counter = TIME * Game.TICKS_PER_SECOND;
      foreach (var m in this.EmigrantParty.PartyMembers)
      {
        if (!m.Dead && m.Disease != null)
        {
          this.member = m;
          break;
        }
      }

      if (this.member == null)
      {
        // If nobody is sick, the subclass chooses the next scene at once.
        this.SwitchScenes();
      }
      else
      {
        this.EmigrantParty.Day += this.Game.Random.Next(MAX_DAYS) + 1;
        // The message screen leads back into this same scene, so the recovery plays after the
        // announcement.
        this.SwitchTo = new MessageScreen(
          this.Game,
          "Day " + this.EmigrantParty.Day + "\n "
          + this.member.Name + " recovered from " + this.member.Disease + ".",
          this);
        this.member.Disease = null;
      }
    }

    public abstract void SwitchScenes();

    public override void CheckForWin()
    {
      if (this.counter <= 0)
      {
        this.SwitchScenes();
      }
    }

    public override void GameOver()
    {
      this.SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
    }

    public override void Update(ControlState state)
    {
      this.counter--;
      if ((this.counter % PERIOD) == 0 && this.member.Health < PartyMember.MAX_HEALTH)
      {
        this.member.Heal();
        this.Game.PlaySound(this.sound);
      }

      base.Update(state);
    }
  }
}
