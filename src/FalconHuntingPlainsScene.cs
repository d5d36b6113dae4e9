/*
 * Runs a timed on-foot hunting scene on the plains with a buffalo herd and a slow leftward scroll.
 * Surviving until the countdown ends is the win. The party's current weapon is then stored as the
 * wagon type's weapon, and a wagon unlock screen is shown before the plains transition. If the
 * member dies, the game either ends or the party gets the wagon's weapon back and moves on.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class FalconHuntingPlainsScene : OnFootScene
  {
    public const string TRANSITION_MESSAGE = "Impressed by the its abilities, they decided to carry the falcon in place of their pistol.";
    public const string GAME_OVER_MESSAGE = "Their journey ended there amongst the quietly grazing buffalo.";
    public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him.";

    public const float BUFFALO_P = 0.20f;

    public const int TIME = 15;

    private int counter;

    public FalconHuntingPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember member)
      : base(game, emigrantParty, member)
    {
      Backdrop = new PlainsBackdrop(this);

      // Places the player one third of the way across the play area and halfway down.
      PlayerCharacter.MoveCenterTo(new Vector2(
        PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3,
        PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2
      ));

      // Add buffalo
      Components.Add(new BuffaloHerd(this, BUFFALO_P));

      ScrollingVelocity = new Vector2(-0.25f, 0);

      // TIME is in seconds, so the countdown holds 15 seconds' worth of ticks.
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
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
        SwitchTo = new MessageScreen(Game, message, new OnFootPlainsTransitionScene(Game, EmigrantParty));
      }
    }

    public override void CheckForWin()
    {
      // Win after counter goes to zero
      counter = Math.Max(counter - 1, 0);
      if (counter == 0)
      {
        // Give the falcon to the party, in place of the pistol.
        EmigrantParty.WagonType.Weapon = EmigrantParty.Weapon;

        // The scene is over.
        string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        message = PartyMember.FormatMessage(message);
        SwitchTo = new MessageScreen(Game, message, new WagonUnlockScreen(
          Game,
          new WildWagonType(Game),
          new OnFootPlainsTransitionScene(Game, EmigrantParty)
        ));
      }
    }
  }
}
