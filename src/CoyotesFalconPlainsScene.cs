/*
 * An on-foot survival round on the plains: coyotes keep spawning at random while a countdown runs.
 * The round is won only once the countdown has reached zero and every enemy on screen is gone.
 * Winning gives the party a Falcon as its weapon, advances the day and leads on to the falcon
 * hunting scene with the same party member. Losing either ends the game, when the whole party is
 * dead, or leaves this member behind and sends the rest on to the on-foot plains transition.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	public class CoyotesFalconPlainsScene : OnFootScene
	{
		public const string TRANSITION_MESSAGE = "After recovering from its injuries, the falcon was a useful hunting partner.";
		public const string GAME_OVER_MESSAGE = "Their journey ended there amongst the hungry coyotes.";
		public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him.";
		public const int MAX_DAYS = 10;
		
		public const double COYOTE_P = 0.02f;  // Probability of spawning a coyote on each update
		public const int TIME = 15;
		
		private int counter;
		
		public CoyotesFalconPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember member) :
			base(game, emigrantParty, member)
		{
			Backdrop = new PlainsBackdrop(this, true);
			
			PlayerCharacter.MoveCenterTo(PlayArea.Center);
			
			Components.Add(new SwarmingCoyotes(this, COYOTE_P));
			
			this.Components.Add(new Powerups(this, 3));
			
			// 15 seconds at 60 updates per second, giving 900 updates.
			counter = TIME * Game.TICKS_PER_SECOND;
		}
		
		public override void GameOver()
		{
			if (EmigrantParty.AllDead)
			{
				string outcome = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
				
				SwitchTo = new MessageScreen(Game, outcome, new GameOverScreen(Game));
			}
			else
			{
				string outcome = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
				outcome = PartyMember.FormatMessage(outcome);
				
				// Puts back the wagon type's own weapon, so the weapon held in this scene does not
				// carry over.
				EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
				
				SwitchTo = new MessageScreen(Game, outcome, new OnFootPlainsTransitionScene(Game, EmigrantParty));
			}
		}
		
		public override void CheckForWin()
		{
			// Clamping at zero keeps counter at 0 once time runs out, so the timer half of the win
			// check keeps passing on later updates while the last coyotes are cleared.
			counter = Math.Max(counter - 1, 0);
			if (counter == 0 && EnemyCharacters.Count == 0)
			{
				EmigrantParty.Weapon = new Falcon(Game, false);
				// Next(MAX_DAYS) gives 0 to 9, so the day moves forward by 1 to 10.
				EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
				
				string message = "Day " + EmigrantParty.Day + "\n ";
				
				message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
				message = PartyMember.FormatMessage(message);
				SwitchTo = new MessageScreen(Game, message, new FalconHuntingPlainsScene(Game, EmigrantParty, PartyMember));
			}
		}
	}
}
