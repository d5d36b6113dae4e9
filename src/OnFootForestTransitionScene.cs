/*
 * Picks a random living party member, advances the day count by one to ten days, and sends that
 * member on foot into the forest through the on-foot controls screen. A rare roll leads to
 * mushroom collecting, otherwise to blueberry collecting.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class OnFootForestTransitionScene: Scene
  {
    public const string TRANSITION_MESSAGE_A = "* left the wagon to look for wild berries.";
    public const string TRANSITION_MESSAGE_B = "* left the wagon and found some edible mushrooms.";

    public const double MUSHROOMS_P = 0.15;
    public const int MAX_DAYS = 10;

    public OnFootForestTransitionScene(Game game, EmigrantParty party): base(game)
    {
      PartyMember manInCharge = party.RandomAliveMember();

      party.Day += Game.Random.Next(MAX_DAYS)+1;
      string text = "Day " + party.Day + "\n ";
      // The mushroom chance is scaled by the wagon type; with a multiplier of 2 it becomes 0.3.
      if (Game.Random.NextDouble() < MUSHROOMS_P*party.WagonType.RareEventMultiplier)
      {
        text += party.FormatMessage(TRANSITION_MESSAGE_B);
        text = manInCharge.FormatMessage(text);
        SwitchTo = new MessageScreen(Game, text, new OnFootControlsScreen(Game, new MushroomCollectingForestScene(Game, party, manInCharge)));
      }
      else
      {
        text += party.FormatMessage(TRANSITION_MESSAGE_A);
        text = manInCharge.FormatMessage(text);
        SwitchTo = new MessageScreen(Game, text, new OnFootControlsScreen(Game, new BlueberryCollectingForestScene(Game, party, manInCharge)));
      }
    }
  }
}
