/*
 * Never plays on its own. The constructor advances the party's day by a random amount, builds the
 * arrival message for the given member, and sets SwitchTo at once to show that message before the
 * trading post scene.
 */
namespace WagonAdventure
{
  public class TradingPostPlainsTransitionScene : Scene
  {
    public const string TRANSITION_MESSAGE = "Finally * reached the trading post.";

    public const int MAX_DAYS = 10;

    public TradingPostPlainsTransitionScene(Game game, EmigrantParty party, PartyMember partyMember)
      : base(game)
    {
      party.Day += this.Game.Random.Next(MAX_DAYS) + 1;
      
      var text = "Day " + party.Day + "\n ";
      text += party.FormatMessage(TRANSITION_MESSAGE);
      text = partyMember.FormatMessage(text);
      this.SwitchTo = new MessageScreen(this.Game, text, new TradingPostPlainsScene(this.Game, party, partyMember));
    }
  }
}
