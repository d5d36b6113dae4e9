using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	/// <summary>Player reached the coast.</summary>
	public class EndingTransitionScene : Scene
	{
		///<summary>Transition message.</summary>
		public const string TRANSITION_MESSAGE =
			"They reached the coast.  * left the wagon to admire the sunset.";

		///<summary>Maximum number of days that pass after the final battle.</summary>
		public const int MAX_DAYS = 10;

		/// <summary>Creates EndingTransitionScene.</summary>
		/// <param name="game">The game that the scene belongs to.</param>
		/// <param name="party">The party of emigrants.</param>
		public EndingTransitionScene(Game game, EmigrantParty party) : base(game)
		{
			// Adds between 1 and MAX_DAYS days, since Next's upper bound is exclusive.
			party.Day += Game.Random.Next(MAX_DAYS) + 1;
			string message = "Day " + party.Day + "\n ";
			// The member chosen here becomes the player character in the ending scene.
			PartyMember victor = party.RandomAliveMember();
			
			message += party.FormatMessage(TRANSITION_MESSAGE);
			// Party placeholders are filled before the chosen member's.
			message = victor.FormatMessage(message);
			
			// The switch is requested straight from the constructor, so this scene only shows the
			// message and moves on.
			SwitchTo = new MessageScreen(Game,
				message,
				new EndingScene(Game, party, victor));
		}
	}
}
