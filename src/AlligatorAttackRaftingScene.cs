using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	/// <summary>Wagon is attacked by an alligator.</summary>
	public class AlligatorAttackRaftingScene : RaftingScene
	{
		/// <summary>The game over message.</summary>
		public const string GAME_OVER_MESSAGE =
			"Their journey ended there with the alligators fighting over the remains.";

		///<summary>Transition message.</summary>
		public const string TRANSITION_MESSAGE =
			"They noticed something on the horizon.  It was a bandit on a raft.  It seems the bandits had followed them and set up an ambush.";

		/// <summary>The probability per update of an alligator.</summary>
		public const double ALLIGATOR_P = 0.01;

		/// <summary>The probability per update of a boulder.</summary>
		public const double BOULDER_P = 0.03;

		/// <summary>Length in seconds of the scene.</summary>
		public const int TIME = 20;
		
		/// <summary>Maximum number of days added in the transition.</summary>
		public const int MAX_DAYS = 3;

		/// <summary>Time counter.</summary>
		private int counter;
		
		/// <summary>Making a new instance of the AlligatorAttackRaftingScene.</summary>
		/// <param name="game">The Wagon Adventure game that this scene belongs to..</param>
		/// <param name="emigrantParty">The emigrant party.</param>
		public AlligatorAttackRaftingScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
		{
			Backdrop = new RaftingBackdrop(this);
			PlayerCharacter.MoveCenterTo(
				new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
				PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
			// Alligators and boulders use separate per-update chances.
			Components.Add(new Alligators(this, ALLIGATOR_P));
			Components.Add(new RaftingBoulders(this, BOULDER_P));
			Components.Add(new Powerups(this, 3));
			ScrollingVelocity = new Vector2(-1 , 0);
			// 20 seconds at 60 updates per second gives 1200 updates.
			counter = Game.TICKS_PER_SECOND * TIME;
		}

		public override void GameOver()
		{
			SwitchTo = new MessageScreen(Game,
				GAME_OVER_MESSAGE,
				new GameOverScreen(Game));
		}

		public override void CheckForWin()
		{
			counter = Math.Max(counter - 1, 0);
			if (counter == 0)
			{
				// Adds between 1 and MAX_DAYS days, since Next's upper bound is exclusive.
				EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
				string message = "Day " + EmigrantParty.Day + "\n ";
				message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
				SwitchTo = new MessageScreen(Game,
					message,
					new BanditAttackRaftingScene(Game, EmigrantParty, true));
			}
		}
	}
}
