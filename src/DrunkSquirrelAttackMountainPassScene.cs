/*
 * Runs a night mountain-pass scene where a drunken member on foot fights a swarm of rabid
 * squirrels, with one powerup available. The scene is won only when no enemies remain on screen
 * and the swarm reports none left to send. Winning leads to a bandit camp scene for the same
 * member. Losing either ends the game or, if others survive, advances the day and restarts the
 * journey through the falling intro.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  public class DrunkSquirrelAttackMountainPassScene : OnFootScene
  {
    public const string TRANSITION_MESSAGE = "* managed to stumble into camp.";
    public const string GAME_OVER_MESSAGE = "Their journey ended there.  The rabid squirrels got drunk off of *'s blood.";
    public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him.  Stricken with grief, they accidentally drove off a cliff.";

    public const double SQUIRREL_P = 0.05;
    public const int NUM_SQUIRRELS = 10;

    private RabidSquirrelSwarm squirrels;

    public DrunkSquirrelAttackMountainPassScene(Game game, EmigrantParty emigrantParty, PartyMember member)
      : base(game, emigrantParty, member)
    {
      Backdrop = new NightMountainPassBackdrop(this);

      // Replaces the player character the base class set up, then centers the new one.
      PlayerCharacter = new DrunkenEmigrantOnFoot(this, Vector2.Zero, PartyMember);
      PlayerCharacter.MoveCenterTo(PlayArea.Center);

      Components.Add(new Powerups(this, 1));

      squirrels = new RabidSquirrelSwarm(this, SQUIRREL_P, NUM_SQUIRRELS);
      Components.Add(squirrels);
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
        // Some party members died
        EmigrantParty.Day += 1;
        // If Day was 4 it has just become 5, so the text begins with "Day 5" and a line break.
        string message = "Day " + EmigrantParty.Day + "\n ";
        message += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
        message = PartyMember.FormatMessage(message);
        // Gives the wagon's weapon back to the party before leaving.
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
        SwitchTo = new MessageScreen(Game, message, new IntroFallingScene(Game, EmigrantParty));
      }
    }

    public override void CheckForWin()
    {
      // Check for resolution
      if (EnemyCharacters.Count == 0 && squirrels.EnemiesLeft == 0)
      {
        // The scene is over.
        string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        message = PartyMember.FormatMessage(message);
        SwitchTo = new MessageScreen(Game, message, new DrunkBanditCampMountainPassScene(Game, EmigrantParty, PartyMember));
      }
    }
  }
}
