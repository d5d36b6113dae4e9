/*
 * Captures one frame of player input as a value type that From builds from keyboard, gamepad and
 * mouse readings plus the previous frame's ControlState. Direction vectors merge thumbsticks, with
 * a dead zone and Y inverted to screen coordinates, with keys remapped in the game's save state.
 * Held flags read the buttons now, and pressed flags are set only when a control is held now but
 * was not held last frame. The mouse drives a virtual cursor: each active frame the real pointer
 * is recentered, and its scaled offset moves the stored position. Callers must pass the previous
 * result back in every frame for edges, cursor position and GetPressedKeys to work.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
	public struct ControlState
	{
		/// <summary>
		/// Thumbstick deflection at or below this length is ignored.
		/// </summary>
		public const double DEAD_ZONE_RADIUS = 0.3f;

		public Vector2 MoveDirection;
		public Vector2 ShootDirection;
		public Vector2 MenuDirection;
		public Vector2 MousePosition;

		public bool MouseFocus;
		public bool MouseMoving;

		// held controls
		public bool MouseHeld;
		public bool ShootHeld;
		public bool PauseHeld;
		public bool MenuAcceptHeld;
		public bool MenuBackHeld;

		// pressed controls
		public bool MousePressed;
		public bool ShootPressed;
		public bool PausePressed;
		public bool MenuAcceptPressed;
		public bool MenuBackPressed;

		public KeyboardState KeyboardState;
		public KeyboardState LastKeyboardState;

		/// <summary>
		/// Returns keys that are down now but were up in the previous frame's snapshot, that is,
		/// keys newly pressed this frame.
		/// </summary>
		public List<Keys> GetPressedKeys()
		{
			Keys[] keys = KeyboardState.GetPressedKeys();
			List<Keys> pressed = new List<Keys>();

			foreach (Keys key in keys)
			{
				if (!LastKeyboardState.IsKeyDown(key))
					pressed.Add(key);
			}

			return pressed;
		}

		public static ControlState From(KeyboardState keyboardState, 
			GamePadState gamePadState, MouseState mouseState, Game game,
			ControlState lastState)
		{
			ControlState result = new ControlState();

			// shoot direction
			result.ShootDirection = Vector2.Zero;

			Vector2 shoot = gamePadState.ThumbSticks.Right;
			// Stick Y points up; negating it matches screen coordinates, where Y grows downward.
			shoot.Y = shoot.Y * -1;
			if (shoot.Length() > DEAD_ZONE_RADIUS)
			{
				result.ShootDirection += shoot;
			}

			if (keyboardState.IsKeyDown(game.SaveState.ShootUpKey))
			{
				result.ShootDirection += new Vector2(0f, -1f);
			}
			if (keyboardState.IsKeyDown(game.SaveState.ShootDownKey))
			{
				result.ShootDirection += new Vector2(0f, 1f);
			}
			if (keyboardState.IsKeyDown(game.SaveState.ShootLeftKey))
			{
				result.ShootDirection += new Vector2(-1f, 0f);
			}
			if (keyboardState.IsKeyDown(game.SaveState.ShootRightKey))
			{
				result.ShootDirection += new Vector2(1f, 0f);
			}

			// Aim is always made unit length when nonzero, so the stick and keys set only the
			// direction; for example Up plus Right gives about (0.71, -0.71).
			if (result.ShootDirection.Length() > 0f)
			{
				result.ShootDirection.Normalize();
			}

			// move direction
			result.MoveDirection = Vector2.Zero;

			Vector2 move = gamePadState.ThumbSticks.Left;
			move.Y = move.Y * -1;
			if (move.Length() > DEAD_ZONE_RADIUS)
			{
				result.MoveDirection += move;
			}

			if (keyboardState.IsKeyDown(game.SaveState.MoveUpKey) ||
				gamePadState.DPad.Up == ButtonState.Pressed)
			{
				result.MoveDirection += new Vector2(0f, -1f);
			}
			if (keyboardState.IsKeyDown(game.SaveState.MoveDownKey) ||
				gamePadState.DPad.Down == ButtonState.Pressed)
			{
				result.MoveDirection += new Vector2(0f, 1f);
			}
			if (keyboardState.IsKeyDown(game.SaveState.MoveLeftKey) ||
				gamePadState.DPad.Left == ButtonState.Pressed)
			{
				result.MoveDirection += new Vector2(-1f, 0f);
			}
			if (keyboardState.IsKeyDown(game.SaveState.MoveRightKey) ||
				gamePadState.DPad.Right == ButtonState.Pressed)
			{
				result.MoveDirection += new Vector2(1f, 0f);
			}

			// Movement is normalized only above length 1, so a half-tilted stick keeps half speed
			// while diagonal keys (length about 1.41) are cut to 1.
			if (result.MoveDirection.Length() > 1)
			{
				result.MoveDirection.Normalize();
			}

			//menu
			result.MenuDirection = Vector2.Zero;

			// Menu navigation uses the fixed arrow keys instead of the remapped movement keys.
			if (gamePadState.ThumbSticks.Left.Length() > DEAD_ZONE_RADIUS)
			{
				Vector2 left = gamePadState.ThumbSticks.Left;
				left.Y = left.Y * -1;
				result.MenuDirection += left;
			}
			if (keyboardState.IsKeyDown(Keys.Up) ||
				gamePadState.DPad.Up == ButtonState.Pressed)
			{
				result.MenuDirection += new Vector2(0f, -1f);
			}
			if (keyboardState.IsKeyDown(Keys.Down) ||
				gamePadState.DPad.Down == ButtonState.Pressed)
			{
				result.MenuDirection += new Vector2(0f, 1f);
			}
			if (keyboardState.IsKeyDown(Keys.Left) ||
				gamePadState.DPad.Left == ButtonState.Pressed)
			{
				result.MenuDirection += new Vector2(-1f, 0f);
			}
			if (keyboardState.IsKeyDown(Keys.Right) ||
				gamePadState.DPad.Right == ButtonState.Pressed)
			{
				result.MenuDirection += new Vector2(1f, 0f);
			}

			if (result.MenuDirection.Length() > 1)
			{
				result.MenuDirection.Normalize();
			}

			// determine mouse position
			result.MousePosition = lastState.MousePosition;
			// Deltas are applied only after a frame that has already recentered the pointer; the
			// first active frame only recenters, so a stale offset is not added.
			if (game.IsActive && lastState.MouseFocus)
			{
				// The smaller ratio is used. For example, with a 320x240 display in a 640x600
				// window the ratios are 0.5 and 0.4, so a 10-pixel mouse move shifts the cursor 4
				// units.
				float scale = (float)Game.DISPLAY_WIDTH / game.Window.ClientBounds.Width;
				scale = Math.Min((float)Game.DISPLAY_HEIGHT / game.Window.ClientBounds.Height, scale);

				Vector2 movement = new Vector2(
						(mouseState.X - game.Window.ClientBounds.Width / 2) * scale,
						(mouseState.Y - game.Window.ClientBounds.Height / 2) * scale
					);
				
				result.MouseMoving = movement.Length() > 0;
				if (result.MouseMoving)
				{
					result.MousePosition += movement;
					// Clamps the cursor to the inclusive range 0..DISPLAY_WIDTH by
					// 0..DISPLAY_HEIGHT.
					result.MousePosition.X = Math.Max(result.MousePosition.X, 0);
					result.MousePosition.Y = Math.Max(result.MousePosition.Y, 0);

					result.MousePosition.X = Math.Min(result.MousePosition.X, Game.DISPLAY_WIDTH);
					result.MousePosition.Y = Math.Min(result.MousePosition.Y, Game.DISPLAY_HEIGHT);
				}

				// Recentering every frame makes the next frame's offset from center the movement
				// delta.
				Mouse.SetPosition(game.Window.ClientBounds.Width / 2,
						game.Window.ClientBounds.Height / 2);

				result.MouseFocus = true;
			}
			else if (game.IsActive)
			{
				Mouse.SetPosition(game.Window.ClientBounds.Width / 2,
						game.Window.ClientBounds.Height / 2);

				result.MouseFocus = true;
			}

			// held buttons
			result.MouseHeld = mouseState.LeftButton == ButtonState.Pressed;
			// MouseFocus is true whenever the window is active, so a left click counts as shooting
			// only then.
			result.ShootHeld = keyboardState.IsKeyDown(game.SaveState.ShootKey) ||
					gamePadState.Buttons.A == ButtonState.Pressed ||
					(result.MouseFocus == true ? 
					mouseState.LeftButton == ButtonState.Pressed : false);
			// Escape serves as both pause and menu back, and A serves as both shoot and menu
			// accept.
			result.PauseHeld = keyboardState.IsKeyDown(Keys.Escape) ||
					gamePadState.Buttons.Start == ButtonState.Pressed;
			result.MenuAcceptHeld = keyboardState.IsKeyDown(Keys.Space) ||
					keyboardState.IsKeyDown(Keys.Enter) ||
					gamePadState.Buttons.A == ButtonState.Pressed ||
					gamePadState.Buttons.Start == ButtonState.Pressed;
			result.MenuBackHeld = keyboardState.IsKeyDown(Keys.Escape) ||
					gamePadState.Buttons.B == ButtonState.Pressed;
			
			// pressed buttons
			result.MousePressed = result.MouseHeld && !lastState.MouseHeld;
			result.ShootPressed = result.ShootHeld && !lastState.ShootHeld;
			result.PausePressed = result.PauseHeld && !lastState.PauseHeld;
			result.MenuAcceptPressed = result.MenuAcceptHeld && !lastState.MenuAcceptHeld;
			result.MenuBackPressed = result.MenuBackHeld && !lastState.MenuBackHeld;

			// keyboard state
			result.KeyboardState = keyboardState;
			// Moves the previous snapshot into LastKeyboardState so GetPressedKeys can compare the
			// two.
			result.LastKeyboardState = lastState.KeyboardState;

			return result;
		}
	}
}
