/*
 * Sets up a desert on-foot fight against a single ant queen and decides where the scene leads
 * next. The constructor centers the player and spawns the queen on a random side. CheckForWin sets
 * the next scene once the enemy list is empty. GameOver picks between the game-over screen and a
 * transition that carries on without this member. Both outcomes go through a MessageScreen whose
 * text has the party's and then the member's placeholders filled in.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class AntQueenDesertScene : OnFootScene
  {
    public const string TRANSITION_MESSAGE = "He ran back to the wagon.";
    public const string GAME_OVER_MESSAGE = "Their journey ended there in the giant ant hill.";
    public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

    public AntQueenDesertScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
      : base(game, emigrantParty, partyMember)
    {
      Backdrop = new DesertBackdrop(this);

      PlayerCharacter.MoveCenterTo(PlayArea.Center);

      // Add an ant queen
      AntQueen antQueen = new AntQueen(this, Vector2.Zero);
      // Next(2) yields 0 or 1, so each side is chosen half the time.
      if (Game.Random.Next(2) == 1)
      {
        PlaceLeftOfPlayArea(antQueen);
      }
      else
      {
        PlaceRightOfPlayArea(antQueen);
      }
      EnemyCharacters.Add(antQueen);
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
        // Puts the wagon's weapon back on the party before continuing without this member.
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
        SwitchTo = new MessageScreen(Game, message, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
      }
    }

    public override void CheckForWin()
    {
      if (EnemyCharacters.Count == 0)
      {
        // The scene is over.
        string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        message = PartyMember.FormatMessage(message);
        SwitchTo = new MessageScreen(Game, message, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
      }
    }
  }
}
