using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  // OnFootScene where players are ambushed by bandits while on foot
  public class RocketLauncherBanditsPlainsScene : OnFootScene
  {
    public const string TRANSITION_MESSAGE = "* learned an important life lesson that day.  If you see a woman in a red dress walking alone in the great plains, shoot first.";
    public const string GAME_OVER_MESSAGE = "Their journey ended there.  The bandits took *'s clothes and left his naked corpse to rot.";
    public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so they left without him.";
    /// <summary>
    /// Win delay in seconds.
    /// </summary>
    public const int TIME = 10;
    public const double RAIN_P = 1;
    /// <summary>
    /// Chance passed to the bandit spawner; RAIN_P of 1 is passed to the rain storm the same way.
    /// </summary>
    public const double BANDIT_P = .1;

    private int counter;

    public RocketLauncherBanditsPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
      : base(game, emigrantParty, partyMember)
    {
      // This scene uses a plains backdrop
      Backdrop = new PlainsBackdrop(this, true);

      // Only one character is engaged in the action
      PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X * 1.0f / 2.0f) + (PlayArea.Max.X * 1.0f / 2.0f), (PlayArea.Min.Y * 1.0f / 2.0f) + (PlayArea.Max.Y * 1.0f / 2.0f)));
      // Zero scrolling keeps the plains still for this ambush.
      ScrollingVelocity = new Vector2(0.0f, 0.0f);

      // Add components
      Components.Add(new RainStorm(this, RAIN_P));
      Components.Add(new RocketLauncherBanditsOnHorses(this, BANDIT_P));
      Components.Add(new Powerups(this, 3));

      // Win delay counted down once per CheckForWin call, so TIME seconds if called
      // Game.TICKS_PER_SECOND times a second.
      counter = TIME * Game.TICKS_PER_SECOND;
    }

    // Go to the game over screen when the game is over
    public override void GameOver()
    {
      // Every party member died
      if (EmigrantParty.AllDead)
      {
        string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
        SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
      }

      // Only this party member died
      else
      {
        // The party placeholders are filled first and the member's second, so both kinds of
        // substitution apply to one string.
        string partyMemberMessage = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
        partyMemberMessage = PartyMember.FormatMessage(partyMemberMessage);

        // The surviving party goes back to the wagon's own weapon, dropping any powerup weapon
        // picked up on foot.
        EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

        SwitchTo = new MessageScreen(Game, partyMemberMessage, new GoodDayPlainsScene(Game, EmigrantParty));
      }
    }

    // Go to the win screen when the player has won
    public override void CheckForWin()
    {
      // Clamped at zero so the counter stays at zero once the delay has run out.
      counter = Math.Max(counter - 1, 0);

      // Winning needs both an empty enemy list and the elapsed delay, so killing every bandit
      // early does not end the scene.
      if (EnemyCharacters.Count == 0 && counter == 0)
      {
        string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        message = PartyMember.FormatMessage(message);
        SwitchTo = new MessageScreen(Game, message, new GoodDayPlainsScene(Game, EmigrantParty));
      }
    }
  }
}
