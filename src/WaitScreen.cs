/*
 * A pause between scenes: it keeps drawing the previous scene without updating it, counts down for
 * time seconds of updates, then switches to next.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
	public class WaitScreen : Scene
	{
		private Scene previous;
		private Scene next;
		private int counter;
		
		/// <summary>
		/// previous must be non-null, since its Game is read in the base call.
		/// </summary>
		public WaitScreen(double time, Scene previous, Scene next) : base(previous.Game)
		{
			this.previous = previous;
			this.next = next;
			// Rounds to whole updates: 0.5 seconds at 60 ticks is 30, and a time of 0 switches on
			// the first update.
			counter = (int)Math.Round(time * Game.TICKS_PER_SECOND);
		}
		
		public override void Update(ControlState controlState)
		{
			counter = Math.Max(counter - 1, 0);
			if (counter == 0)
			{
				SwitchTo = next;
			}
		}

		public override void Draw(SpriteBatch spriteBatch)
		{
			previous.Draw(spriteBatch);
		}
	}
}
