/*
 * Runs a plains scene in constant rain where the member on foot faces bandits on horseback, with
 * three powerups available and no scrolling. The win needs both a minimum duration and an empty
 * enemy list. A win or a lost member both lead to the good-day plains scene, while losing the
 * whole party ends the game.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class LaserBanditsPlainsScene : OnFootScene
  {
    public const string TRANSITION_MESSAGE = "* learned an important life lesson that day.  Women in red dresses are often bandits in disguise.";
    public const string GAME_OVER_MESSAGE = "Their journey ended there.  The bandits took *'s valuables and left his remains unburried.";
    public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so they left without him.";

    public const int TIME = 10;

    public const double RAIN_P = 1.0;

    public const double BANDIT_P = 0.1;

    // Time until transition message is shown
    private int counter;

    public LaserBanditsPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
      : base(game, emigrantParty, partyMember)
    {
      Backdrop = new PlainsBackdrop(this, true);

      PlayerCharacter.MoveCenterTo(new Vector2(
        PlayArea.Min.X * 1 / 2 + PlayArea.Max.X * 1 / 2,
        PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2
      ));

      // Zero scrolling keeps the backdrop still.
      ScrollingVelocity = new Vector2(0, 0.0f);

      // Add the rain storm
      Components.Add(new RainStorm(this, RAIN_P));

      // Add the bandits
      Components.Add(new LaserBanditsOnHorses(this, BANDIT_P));

      // Add the powerups
      Components.Add(new Powerups(this, 3));

      // Set the counter
      counter = Game.TICKS_PER_SECOND * TIME;
    }

    public override void GameOver()
    {
      if (EmigrantParty.AllDead)
      {
        // All party members are dead.  Game over.
        string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
        SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
      }
      else
      {
        // Some party members died, and now we are stuck without a way out
        string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
        message = PartyMember.FormatMessage(message);
        // Gives the party back the wagon's weapon before moving on without this member.
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
        SwitchTo = new MessageScreen(Game, message, new GoodDayPlainsScene(Game, EmigrantParty));
      }
    }

    public override void CheckForWin()
    {
      // Handle transition messages
      counter = Math.Max(counter - 1, 0);
      // For instance, if the enemies are cleared after 4 seconds, the scene still waits until 10
      // seconds have passed.
      if (EnemyCharacters.Count == 0 && counter == 0)
      {
        string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        message = PartyMember.FormatMessage(message);
        SwitchTo = new MessageScreen(Game, message, new GoodDayPlainsScene(Game, EmigrantParty));
      }
    }
  }
}
