/*
 * Plays an on-foot plains scene for one party member, who must last 15 seconds against coyotes
 * while the view scrolls left. A win needs both an expired timer and no enemies left on screen. A
 * win advances the day by 1 to 3, records the stealing decision as Didnt, and picks either more
 * coyotes or a stealing scene. A loss ends the game if everyone is dead. Otherwise it advances the
 * day, names the lost member and a randomly chosen survivor, restores the wagon's weapon and
 * restarts the walking intro with that survivor.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure {
	public class CoyotesWalkingPlainsScene : OnFootScene {
        public const string TRANSITION_MESSAGE_A = "It was a long journey.";
        public const string TRANSITION_MESSAGE_B = "* stumbled upon a camp of sleeping travelers.";
		public const string GAME_OVER_MESSAGE = "Their journey ended there.  The coyotes licked *'s bones clean.";
		/// <summary>
		/// The '@' placeholder is replaced in GameOver by the name of a randomly chosen living
		/// member.
		/// </summary>
		public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";
		public const int TIME = 15;//required time in seconds
        public const double COYOTE_P = .05; //probability per second per pixel of coyotes spawning
        public const int MAX_DAYS = 3;
		private int counter;

		public CoyotesWalkingPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
			: base(game, emigrantParty, partyMember) {
			Backdrop = new PlainsBackdrop(this);
			PlayerCharacter.MoveCenterTo(new Vector2((PlayArea.Min.X * 2 / 3) + (PlayArea.Max.X * 1 / 3), (PlayArea.Min.Y * 1 / 2) + (PlayArea.Max.Y * 1 / 2)));
			ScrollingVelocity = new Vector2(-.25f, 0); //make the scene automatically scroll "left"
			Components.Add(new Coyotes(this, COYOTE_P));
			Components.Add(new Powerups(this, 3));
			counter = TIME * Game.TICKS_PER_SECOND;
		}

		public override void GameOver() {
			if (EmigrantParty.AllDead) {
				String gotoMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
				SwitchTo = new MessageScreen(Game, gotoMessage, new GameOverScreen(Game));
				return;
			}
			// Next(MAX_DAYS) yields 0..2, so adding one gives 1 to 3 days.
			EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
			string gotoMessage1 = "Day " + EmigrantParty.Day + "\n ";
			// The party's formatting runs on the message text first, then the member's formatting
			// runs over the whole string, including the "Day" prefix.
			gotoMessage1 += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
			gotoMessage1 = PartyMember.FormatMessage(gotoMessage1);
			// The AllDead branch has already returned, so this point is reached only when at least
			// one member is alive.
			PartyMember alivePartyMember = EmigrantParty.RandomAliveMember();
			gotoMessage1 = gotoMessage1.Replace("@", alivePartyMember.Name);
			// The party's weapon goes back to the wagon type's weapon before the next member sets
			// off on foot.
			EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
			SwitchTo = new MessageScreen(Game, gotoMessage1, new WalkingIntroPlainsScene(Game, EmigrantParty, alivePartyMember));
		}

		public override void CheckForWin() {
			counter = Math.Max(counter - 1, 0);
			// The timer alone does not end the scene while enemies remain. Because the counter
			// stays at zero, the win fires on the first tick after the last enemy is gone.
			if (counter == 0 && EnemyCharacters.Count == 0) {
				EmigrantParty.DecisionResults.StealingPlainsDecisionResult = StealingPlainsDecisionResult.Didnt;
				EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
				string gotoMessage = "Day " + EmigrantParty.Day + "\n ";
				// An odd roll (1) leads to more coyotes; a 0 leads to the stealing scene.
				if (Game.Random.Next(2) == 1) {
					gotoMessage += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
					gotoMessage = PartyMember.FormatMessage(gotoMessage);
					SwitchTo = new MessageScreen(Game, gotoMessage, new MoreCoyotesWalkingPlainsScene(Game, EmigrantParty, PartyMember));
				} else {
					gotoMessage += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
					gotoMessage = PartyMember.FormatMessage(gotoMessage);
					SwitchTo = new MessageScreen(Game, gotoMessage, new StealingPlainsScene(Game, EmigrantParty, PartyMember));
				}
			}
		}
	}
}
