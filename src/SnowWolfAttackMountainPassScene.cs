/*
 * Runs a stormy mountain pass wagon scene where fifteen wolves attack, with snow and three
 * powerups. When the wolf spawner reports none left and no wolf remains, a random living member
 * goes to investigate. The next scene is either picking up a new member or meeting Bigfoot.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class SnowWolfAttackMountainPassScene: WagonScene
  {
    public const double SNOW_P = 0.5;
    public const double WOLVES_P = 1;
    public const int NUM_WOLVES = 15;

    public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The wolves and snow erased their remains.";
    public const string TRANSITION_MESSAGE = "To the side of the trail they saw a dark figure.  * left the wagon to investigate.";

    private Wolves wolves;

    public SnowWolfAttackMountainPassScene(Game game, EmigrantParty emigrantParty): base(game, emigrantParty)
    {
      Backdrop = new MountainPassBackdrop(this, storm: true);
      PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X*2/3f + PlayArea.Max.X*1/3f, PlayArea.Min.Y*1/2f + PlayArea.Max.Y*1/2f));

      Components.Add(new SnowStorm(this, SNOW_P));
      wolves = new Wolves(this, WOLVES_P, NUM_WOLVES);
      Components.Add(wolves);

      Components.Add(new Powerups(this, powerups: 3));

      ScrollingVelocity = new Vector2(-1, 0);
    }

    public override void GameOver()
    {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
    }
    
    public override void CheckForWin()
    {
      // The spawner must report no wolves left and no Wolf may remain among the enemies; enemies
      // of other types do not block the win.
      if (wolves.WolvesLeft == 0)
        if (EnemyCharacters.Count(c => c is Wolf) == 0)
        {
          PartyMember manWhoStayed = EmigrantParty.RandomAliveMember();

          string text = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
          text = manWhoStayed.FormatMessage(text);

          // The pickup scene is possible only when the living count is not at MAX_PARTY_MEMBERS,
          // and even then only on a coin flip; a full party always meets Bigfoot.
          if (EmigrantParty.PartyMembers.Count(a => !a.Dead) != EmigrantParty.MAX_PARTY_MEMBERS && Game.Random.Next(2) == 1)
            SwitchTo = new MessageScreen(Game, text, new MemberPickupMountainPassScene(Game, EmigrantParty, manWhoStayed));
          else
            SwitchTo = new MessageScreen(Game, text, new BigfootMountainPassScene(Game, EmigrantParty, manWhoStayed));
        }
    }
  }
}
