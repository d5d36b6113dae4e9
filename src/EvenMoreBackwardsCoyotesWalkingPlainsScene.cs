/*
 * Runs an on-foot plains level in which one party member must survive a timed stretch among
 * coyotes, rain and powerups while the scene scrolls slowly to the right. Winning advances the day
 * and moves on to a wagon scene. Losing ends the game if the whole party is dead; otherwise
 * another living member takes over from the walking intro.
 */
namespace WagonAdventure
{
  using Microsoft.Xna.Framework;

  public class EvenMoreBackwardsCoyotesWalkingPlainsScene : OnFootScene
  {
    public const string TRANSITION_MESSAGE = "Finally * reached the wagon.  After repairing the wagon they traveled onward.";

    public const string GAME_OVER_MESSAGE = "Their journey ended there.  The coyotes ate every part of *'s body.";

    public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";

    public const int TIME = 15;

    public const double COYOTE_P = 0.05;

    public const double RAIN_P = 0.5;

    public const int MAX_DAYS = 10;

    private int counter;

    public EvenMoreBackwardsCoyotesWalkingPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
      : base(game, emigrantParty, partyMember)
    {
      this.Backdrop = new PlainsBackdrop(this, true);
      this.PlayerCharacter.MoveCenterTo(
        new Vector2(
          (PlayArea.Min.X * (1 / 3.0f)) + (PlayArea.Max.X * (2 / 3.0f)),
          (PlayArea.Min.Y * (1 / 2.0f)) + (PlayArea.Max.Y * (1 / 2.0f))));

      this.ScrollingVelocity = new Vector2(0.25f, 0);
      this.Components.Add(new Coyotes(this, COYOTE_P));
      this.Components.Add(new Powerups(this, 3));
      this.Components.Add(new RainStorm(this, RAIN_P));
      this.counter = TIME * Game.TICKS_PER_SECOND;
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
        // Advances the day by Next(MAX_DAYS) + 1, so at least one day passes as long as Next
        // returns a non-negative value.
        this.EmigrantParty.Day += this.Game.Random.Next(MAX_DAYS) + 1;
        var message2 = "Day " + this.EmigrantParty.Day + "\n ";
        message2 += this.EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
        message2 = this.PartyMember.FormatMessage(message2);
        var newPartyMember = this.EmigrantParty.RandomAliveMember();
        // The text has already been formatted for the lost member, and @ is now filled with the
        // name of the member who takes over.
        message2 = message2.Replace("@", newPartyMember.Name);
        // The new walker starts with the weapon of the party's wagon type.
        this.EmigrantParty.Weapon = this.EmigrantParty.WagonType.Weapon;
        this.SwitchTo = new MessageScreen(this.Game, message2, new WalkingIntroPlainsScene(this.Game, this.EmigrantParty, newPartyMember));
      }
    }

    public override void CheckForWin()
    {
      this.counter = System.Math.Max(this.counter - 1, 0);
      // The countdown stops at zero, so after the time is up the scene keeps waiting until every
      // enemy is gone.
      if (this.counter == 0 && this.EnemyCharacters.Count == 0)
      {
        this.EmigrantParty.Day += this.Game.Random.Next(MAX_DAYS) + 1;
        var message = "Day " + this.EmigrantParty.Day + "\n ";
        message += this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        message = this.PartyMember.FormatMessage(message);
        this.SwitchTo = new MessageScreen(this.Game, message, new GoodDayPlainsScene(this.Game, this.EmigrantParty));
      }
    }
  }
}
