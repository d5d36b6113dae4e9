using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	/// <summary>Player is in the early, peaceful sandy part of the island.</summary>
	public class IntroIslandScene : ActionScene
	{
		///<summary>Transition message.</summary>
		public const string TRANSITION_MESSAGE =
			"* noticed some supplies sitting on the beach.  He left the wagon to investigate.";

		///<summary>Transition message.</summary>
		public const string DINO_TRANSITION_MESSAGE =
			"* noticed some very large eggs sitting on the beach.  He fancied an omelette for breakfast.";

		/// <summary>The game over message.</summary>
		public const string GAME_OVER_MESSAGE =
			"Their journey ended there.";

		/// <summary>Length in seconds of the scene.</summary>
		public const int TIME = 3;
		
		/// <summary>Chance to collect dino eggs.</summary>
		public const double DINO_P = 0.3;

		/// <summary>Time counter.</summary>
		private int counter;
		
		/// <summary>Making a new instance of the IntroIslandScene.</summary>
		/// <param name="game">The Wagon Adventure game that this scene belongs to..</param>
		/// <param name="emigrantParty">The emigrant party.</param>
		public IntroIslandScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
		{
			// This scene swaps in a peaceful wagon before the backdrop and positioning, which then
			// act on that wagon.
			PlayerCharacter = new PeacefulWagon(this, Vector2.Zero);
			Backdrop = new IslandBackdrop(this);
			PlayerCharacter.MoveCenterTo(PlayArea.Center);
			// 3 seconds at 60 updates per second gives 180 updates.
			counter = Game.TICKS_PER_SECOND * TIME;
		}

		public override void GameOver()
		{
			string message = EmigrantParty.FormatMessage(GAME_OVER_MESSAGE);
			SwitchTo = new MessageScreen(Game,
				message,
				new GameOverScreen(Game));
		}

		public override void CheckForWin()
		{
			counter = Math.Max(counter - 1, 0);
			if (counter == 0)
			{
				PartyMember messageParty;
				string message;
				
				// The dino chance is scaled by the wagon type, e.g. 0.3 with a multiplier of 1
				// gives 30%.
				if (Game.Random.NextDouble() < DINO_P * EmigrantParty.WagonType.RareEventMultiplier)
				{
					// One living member is picked to name in the message and to lead the next
					// scene; the party placeholders are filled first, then that member's.
					messageParty = EmigrantParty.RandomAliveMember();
					message = EmigrantParty.FormatMessage(DINO_TRANSITION_MESSAGE);
					message = messageParty.FormatMessage(message);
					
					SwitchTo = new MessageScreen(Game,
						message,
						new DinoEggCollectingIslandScene(Game, EmigrantParty, messageParty));
				}
				else
				{
					messageParty = EmigrantParty.RandomAliveMember();
					message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
					message = messageParty.FormatMessage(message);
					
					SwitchTo = new MessageScreen(Game,
						message,
						new SuppliesInSandIslandScene(Game, EmigrantParty, messageParty));
				}
			}
		}
	}
}
