using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	/// <summary>Player's moving through the intro forest.</summary>
	public class IntroForestScene : WagonScene
	{
		///<summary>The name of the song to play.</summary>
		public const string SONG = "ForestTheme";

		/// <summary>Length in seconds of the scene.</summary>
		public const int LENGTH = 3;

		/// <summary>The game over message.</summary>
		public const string GAME_OVER_MESSAGE =
			"The party's journey ended there just moments after it began.";

		/// <summary>How many seconds left before the scene ends.</summary>
		private int countDown;
		
		/// <summary>Creates a new IntroForestScene.</summary>
		/// <param name="game">The game that the scene belongs to.</param>
		/// <param name="emigrantParty">The party of emigrants.</param>
		public IntroForestScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
		{
			// The backdrop is set before positioning the player because it sets PlayArea, which
			// the position below is computed from.
			Backdrop = new ForestBackdrop(this);
			// The player starts a third of the way across and halfway down the play area.
			PlayerCharacter.MoveCenterTo(
				new Vector2(PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
				PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
			ScrollingVelocity = new Vector2(-0.5f, 0);
			// The countdown runs in updates at 60 per second, so 3 seconds is 180 updates.
			countDown = Game.TICKS_PER_SECOND * LENGTH;
			Song = SONG;
		}
		
		public override void GameOver()
		{
			SwitchTo = new MessageScreen(Game,
				GAME_OVER_MESSAGE,
				new GameOverScreen(Game));
		}
		
		public override void CheckForWin()
		{
			// Clamped at zero, so once reached the scene switch is requested again on every later
			// check.
			countDown = Math.Max(countDown - 1, 0);
			
			//End of the intro, switch to the scene of the player dysentery
			if (countDown == 0)
			{
				SwitchTo = new DiseaseForestScene(Game, EmigrantParty);
			}
		}
	}
}
