/*
 * Advances the party's day count, then hands straight off to a message screen announcing the
 * desert, followed by the desert intro scene.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class DesertTransitionScene: Scene
  {
    public const string TRANSITION_MESSAGE = "They entered into the desert.";
    public const int MAX_DAYS = 10;

    public DesertTransitionScene(Game game, EmigrantParty party): base(game)
    {
      // Next(10) yields 0 to 9, so the journey advances 1 to 10 days.
      party.Day += Game.Random.Next(MAX_DAYS)+1;
      string text = "Day " + party.Day + "\n ";

      text += party.FormatMessage(TRANSITION_MESSAGE);
      SwitchTo = new MessageScreen(Game, text, new IntroDesertScene(Game, party));
    }
  }
}
