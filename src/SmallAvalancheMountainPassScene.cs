using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	/// <summary>The party in the mountain pass under small avalanche.</summary>
	public class SmallAvalancheMountainPassScene : WagonScene
	{
		/// <summary>Length in seconds of the scene.</summary>
		public const int LENGTH = 10;
		
		/// <summary>The game over message.</summary>
		public const string GAME_OVER_MESSAGE =
			"The party's journey ended there with their wagon smashed to pieces by avalanche.";

		///<summary>Transition message.</summary>
		public const string TRANSITION_MESSAGE_A =
			"Then the avalanche got worse.";

		///<summary>Transition message.</summary>
		public const string TRANSITION_MESSAGE_B =
			"A few wolves attacked during the avalanche.";

		/// <summary>The probability per update of an avalanche boulder.</summary>
		public const double BOULDER_P = 0.1;

		/// <summary>Distance that avalanche boulders must be from each other.</summary>
		public const double BOULDER_DISTANCE_THRESHOLD = 45;

		/// <summary>How many seconds left before the scene ends.</summary>
		private int countDown;
		
		/// <summary>Creates a new SmallAvalancheMountainPassScene.</summary>
		/// <param name="game">The game that the scene belongs to.</param>
		/// <param name="emigrantParty">The party of emigrants.</param>
		public SmallAvalancheMountainPassScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
		{
			// The backdrop must come first since it sets PlayArea, which the start position
			// depends on.
			Backdrop = new MountainPassBackdrop(this);
			PlayerCharacter.MoveCenterTo(
				new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
				PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
			// Boulders spawn with chance BOULDER_P per update and must stay
			// BOULDER_DISTANCE_THRESHOLD apart.
			Components.Add(new Avalanche(this, BOULDER_P, BOULDER_DISTANCE_THRESHOLD));
			Components.Add(new Powerups(this, 3));
 			ScrollingVelocity = new Vector2(-1, 0);
			// 10 seconds at 60 updates per second gives 600 updates.
			countDown = Game.TICKS_PER_SECOND * LENGTH;
		}

		public override void GameOver()
		{
			SwitchTo = new MessageScreen(Game,
				GAME_OVER_MESSAGE,
				new GameOverScreen(Game));
		}
		
		public override void CheckForWin()
		{
			countDown = Math.Max(countDown - 1, 0);

			//End of the small avalanche.
			if(countDown == 0)
			{
				string message;
				// An even coin toss picks which follow-up scene comes next: the larger avalanche
				// or the wolves.
				if (Game.Random.Next(2) == 1)
				{
					// Only the party's placeholders are filled here; neither message names a
					// single member.
					message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
					SwitchTo = new MessageScreen(Game,
						message,
						new LargeAvalancheMountainPassScene(Game, EmigrantParty));
				}
				else
				{
					message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
					SwitchTo = new MessageScreen(Game,
						message,
						new WolvesAvalancheMountainPassScene(Game, EmigrantParty));
				}
			}
		}
	}
}
