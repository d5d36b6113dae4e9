/*
 * A wagon scene drifting slowly left through low earth orbit while meteoroids spawn and powerups
 * appear. Surviving LENGTH seconds advances the day by 1 to 10 and shows a message before the
 * satellite scene. Any game over ends the run with a fixed message.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	public class MeteoroidLowEarthOrbitScene : WagonScene
	{
		public const int LENGTH = 20;
		
		public const string TRANSITION_MESSAGE = "They came across a strange machine.";
		public const string GAME_OVER_MESSAGE = "The party's journey ended there with the wreckage of their wagon drifing through space.";
		public const int MAX_DAYS = 10;
		
		public const double METEROID_P = 0.15f;
		
		private int countDown;
		
		public MeteoroidLowEarthOrbitScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
		{
			Backdrop = new LowEarthOrbitBackdrop(this);
			
			PlayerCharacter.MoveCenterTo(new Vector2(
				PlayArea.Min.X * 2.0f / 3 + PlayArea.Max.X * 1.0f / 3,
				PlayArea.Min.Y * 1.0f / 2 + PlayArea.Max.Y * 1.0f / 2));
			
			Components.Add(new Meteoroids(this, METEROID_P));
			
			this.Components.Add(new Powerups(this, 3));
			
			ScrollingVelocity = new Vector2(-0.25f, 0);
			
			// Counts updates, not seconds: at 60 ticks per second this is 1200.
			countDown = LENGTH * Game.TICKS_PER_SECOND;
		}
		
		public override void GameOver()
		{
			SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
		}
		
		public override void CheckForWin()
		{
			countDown = Math.Max(countDown - 1, 0);
			if (countDown == 0)
			{
				// Next(MAX_DAYS) returns 0 to 9, so adding 1 makes every transition last at least
				// one day.
				EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
				
				string message = "Day " + EmigrantParty.Day + "\n ";
				
				message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
				
				SwitchTo = new MessageScreen(Game, message, new SatelliteLowEarthOrbitScene(Game, EmigrantParty));
			}
		}
	}
}
