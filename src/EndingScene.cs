using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	/// <summary>Travelling down the coast.</summary>
	public class EndingScene : OnFootScene
	{
		/// <summary>Length in seconds of the scene.</summary>
		public const int LENGTH = 10;
		
		/// <summary>Chance per frame that a pelican will spawn.</summary>
		public const double PELICAN_P = 0.01;

		///<summary>Transition message.</summary>
		public const string TRANSITION_MESSAGE = "Soon there would be more wagons heading down the trail.";

		///<summary>Pops up a message in the corner of the screen.</summary>
		private TextRenderer textRenderer;

		/// <summary>How many seconds left before the scene ends.</summary>
		private int countDown;
		
		/// <summary>Creates a new EndingScene.</summary>
		/// <param name="game">The game that the scene belongs to.</param>
		/// <param name="emigrantParty">The party of emigrants.</param>
		/// <param name="partyMember">Player character.</param>
		public EndingScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) : base(game, emigrantParty, partyMember)
		{
			Backdrop = new CoastSunsetBackdrop(this);
			Components.Add(new EndingPelicans(this, PELICAN_P));
			// The player starts at the exact centre of the play area.
			PlayerCharacter.MoveCenterTo(PlayArea.Center);
			textRenderer = new TextRenderer(Game.Content);
			countDown = Game.TICKS_PER_SECOND * LENGTH;
		}

		/// <summary>
		/// This scene has no losing outcome, so game over does nothing.
		/// </summary>
		public override void GameOver() {}
		
		public override void CheckForWin()
		{
			countDown = Math.Max(countDown - 1, 0);

			//End of the scene.
			if (countDown == 0)
			{
				string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
				// Exactly three living members unlock the survivalist wagon as well as the fancy
				// wagon; any other count unlocks only the fancy wagon.
				if (EmigrantParty.PartyMembers.Count(m => !m.Dead) == EmigrantParty.MAX_PARTY_MEMBERS)
				{
					// Each unlock screen chains to the next, ending on a winning game over screen.
					SwitchTo = new MessageScreen(Game, message,
						new ShuffleUnlockScreen(Game,
							new WagonUnlockScreen(Game, new FancyWagonType(Game),
								new WagonUnlockScreen(Game, new SurvivalistWagonType(Game),
									new GameOverScreen(Game, true)))));
				}
				else
				{
					SwitchTo = new MessageScreen(Game, message,
						new ShuffleUnlockScreen(Game,
							new WagonUnlockScreen(Game, new FancyWagonType(Game),
								new GameOverScreen(Game, true))));
				}
			}
		}
	}
}
