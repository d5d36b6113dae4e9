/*
 * A short opening wagon scene in the mountain pass that plays its theme and scrolls left. After
 * LENGTH seconds it switches straight to the next mountain pass scene, with time as the only win
 * condition. Losing shows a fixed message before the game over screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	public class IntroMountainPassScene : WagonScene
	{
		public const string SONG = "MountainPassTheme";
		
		public const int LENGTH = 3;
		
		public const string GAME_OVER_MESSAGE = "The party's journey ended there with their wagon motionless on the side of the mountain.";
		public const int MAX_DAYS = 10;
		
		private int countDown;
		
		public IntroMountainPassScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
		{
			Backdrop = new MountainPassBackdrop(this);
			
			// Weighted averages put the wagon a third of the way across and halfway down: with
			// Min.X 0 and Max.X 300, x is 100.
			PlayerCharacter.MoveCenterTo(new Vector2(
				PlayArea.Min.X * 2.0f / 3 + PlayArea.Max.X * 1.0f / 3,
				PlayArea.Min.Y * 1.0f / 2 + PlayArea.Max.Y * 1.0f / 2));
			
			ScrollingVelocity = new Vector2(-1, 0);
			
			countDown = LENGTH * Game.TICKS_PER_SECOND;
			
			Song = SONG;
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
				SwitchTo = new GoodDayMountainPassScene(Game, EmigrantParty);
			}
		}
	}
}
