/*
 * An on-foot scene at a bandit camp, one step in a list of scene factories. The member must clear
 * every bandit and collect the wagon wheel before the next factory in the list is called with the
 * same member. The camp fire is placed among the enemy bullets. If the member is lost while others
 * live, a random survivor restarts the list from its first scene; if everyone is dead, the game
 * ends.
 */
namespace WagonAdventure
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Microsoft.Xna.Framework;
	using Microsoft.Xna.Framework.Graphics;

	/// <summary>
	/// Summary description for WagonWheelBanditCampPlainsScene.
	/// </summary>
	public class WagonWheelBanditCampPlainsScene : OnFootScene
	{
		public const string GAME_OVER_MESSAGE = "Their journey ended there.  The bandits kept the wagon wheel.";
		public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ went to fetch the wheels.";
		
		public const double NUM_BUFFALOS = 100;
		
		public const double DISTANCE_THRESHOLD = 10;
		public const int NUM_BANDITS = 5;
		
		/// <summary>
		/// Scene factories for this run of scenes, each taking the acting party member. index is
		/// this scene's place, and index + 1 must exist in the list for a win to have somewhere to
		/// go.
		/// </summary>
		private List<Func<PartyMember, Scene>> sequence;
		private int index;

		public WagonWheelBanditCampPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember,
			List<Func<PartyMember, Scene>> sequence, int index) :
			base(game, emigrantParty, partyMember)
		{
			this.sequence = sequence;
			this.index = index;
			
			Backdrop = new PlainsBackdrop(this);
			
			// The player starts centered and three quarters of the way down. The wheel sits a
			// quarter of the way down, with the camp fire between them at the center.
			PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y * 1.0f / 4 + PlayArea.Max.Y * 3.0f / 4));

			WagonWheel wheel = new WagonWheel(this, Vector2.Zero);
			wheel.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y * 3.0f / 4 + PlayArea.Max.Y * 1.0f / 4));
			this.Powerups.Add(wheel);
			
			Components.Add(new Powerups(this, 1));
			
			CampFire fire = new CampFire(this, Vector2.Zero);
			fire.MoveCenterTo(PlayArea.Center);
			// Because it goes into EnemyBullets rather than EnemyCharacters, the fire is never
			// counted by CheckForWin and stays after the bandits are gone.
			EnemyBullets.Add(fire);
			
			for (int i = 0; i < NUM_BANDITS; i++)
			{
				BanditOnFoot bandit = new BanditOnFoot(this, Vector2.Zero);
				bandit.MoveCenterTo(new Vector2(PlayArea.Min.X + PlayArea.Width / 4 +
					(float)Game.Random.NextDouble() * PlayArea.Width / 2,
					PlayArea.Min.Y + bandit.Bounds.Height));
				// x falls in the middle half of the play area (with Min.X 0 and width 320, between
				// 80 and 240). A bandit within 3 of one already placed is dropped, so fewer than
				// NUM_BANDITS may appear.
				if (!EnemyCharacters.Any(delegate(EnemyCharacter ob) { return ob.Bounds.Distance(bandit.Bounds) <= 3; }))
					EnemyCharacters.Add(bandit);
			}
		}
		
		public override void GameOver()
		{
			string outcome;
			if (EmigrantParty.AllDead)
			{
				outcome = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
				
				SwitchTo = new MessageScreen(Game, outcome, new GameOverScreen(Game));
			}
			else
			{
				outcome = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
				outcome = PartyMember.FormatMessage(outcome);
				PartyMember newPartyMember = EmigrantParty.RandomAliveMember();
				outcome = outcome.Replace("@", newPartyMember.Name);
				
				EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
				
				// Restarts the sequence from its first scene with a randomly chosen living member,
				// whose name has replaced @ in the message.
				SwitchTo = new MessageScreen(Game, outcome, sequence[0](newPartyMember));
			}
			
		}
		
		public override void CheckForWin()
		{
			// Both must hold: every BanditOnFoot gone and no WagonWheel left in Powerups.
			if (EnemyCharacters.Count(ec => ec is BanditOnFoot) == 0)
			{
				if (this.Powerups.Count(a => a is WagonWheel) == 0)
				{
					SwitchTo = sequence[index + 1](this.PartyMember);
				}
			}
		}
	}
}
