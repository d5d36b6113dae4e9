using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
	/// <summary>The wagon is falling while crows attack.</summary>
	public class CrowAttackFallingScene : WagonScene
	{
		/// <summary>Length in seconds of the scene.</summary>
		public const int LENGTH = 20;
		
		/// <summary>The game over message.</summary>
		public const string GAME_OVER_MESSAGE =
			"The party's journey ended there.  The wagon eventually hit the ground.";
			
		/// <summary>Chance per update that a murder will fly over.</summary>
		public const double MURDER_P = 1.0;
		
		/// <summary>Chance per update that a crow will menace the player.</summary>
		public const double CROW_P = 1.0;
		
		/// <summary>The maximum number of crows.</summary>
		public const int NUM_CROWS = 15;

		/// <summary>How many seconds left before the scene ends.</summary>
		private int countDown;
		
		/// <summary>Creates a new CrowAttackFallingScene.</summary>
		/// <param name="game">The game that the scene belongs to.</param>
		/// <param name="emigrantParty">The party of emigrants.</param>
		public CrowAttackFallingScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
		{
			Backdrop = new FallingBackdrop(this);
			// The wagon starts centred; scrolling is vertical in this scene.
			PlayerCharacter.MoveCenterTo(PlayArea.Center);
			// Both chances are 1, so crows spawn every update until NUM_CROWS is reached.
			Components.Add(new CrowMurders(this, MURDER_P, CROW_P, NUM_CROWS));
			// Negative Y scrolling makes the scene move upward, so the wagon appears to fall.
			ScrollingVelocity = new Vector2(0, -3.0f);
			// 20 seconds at 60 updates per second gives 1200 updates.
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
			
			//End of the scene
			if (countDown == 0)
			{
				SwitchTo = new AfterFallingTransitionScene(Game, EmigrantParty);
			}
		}
	}
}
