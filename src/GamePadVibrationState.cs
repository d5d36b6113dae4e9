using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    /// <summary>
    /// Tracks timed vibration requests for one gamepad and drives its motors from their combined
    /// strength.
    /// </summary>
    public class GamePadVibrationState
    {
        // === State ===
        /// <summary>
        /// The game whose gamepad is vibrating.
        /// </summary>
        [XmlIgnore]
        private Game game;

        /// <summary>
        /// The index of the player whose gamepad is vibrating.
        /// </summary>
        private PlayerIndex playerIndex;

        /// <summary>
        /// The events that are currently active on the gamepad.
        /// </summary>
        private List<GamePadVibrationEvent> events;

        /// <summary>
        /// Creates a list with no processing events.
        /// </summary>
        /// <param name="game">The game the player gamepad belongs to.</param>
        /// <param name="playerIndex">The player index of the gamepad.</param>
        public GamePadVibrationState(Game game, PlayerIndex playerIndex)
        {
            this.game = game;
            this.playerIndex = playerIndex;
            this.events = new List<GamePadVibrationEvent>();
        }

        /// <summary>
        /// Combines the active vibration events into a single event and vibrates the gamepad accordingly.
        /// </summary>
        private void UpdateMotors()
        {
            // Strengths add up, e.g. 0.6 + 0.7 gives 1.3, and are capped at 1 below.
            float left = 0.0f;
            float right = 0.0f;
            for (int i = 0; i < events.Count; ++i)
            {
                left += events[i].LeftAmount;
                right += events[i].RightAmount;
            }
            left = Math.Min(left, 1.0f);
            right = Math.Min(right, 1.0f);
            GamePad.SetVibration(playerIndex, left, right);
        }

        /// <summary>
        /// Updates all the active events.
        /// </summary>
        /// <param name="state">The game command.</param>
        public void Update(ControlState state)
        {
            // Compacts in place: survivors are written toward the front and the expired tail is
            // removed after the loop.
            int index = 0;
            for (int i = 0; i < events.Count; ++i)
            {
                // Each event loses one frame per update; one with 1 frame left expires on this
                // update.
                events[index] = new GamePadVibrationEvent(events[i].TimeLeft - 1, events[i].LeftAmount, events[i].RightAmount);
                if (events[index].TimeLeft > 0)
                {
                    ++index;
                }
            }
            // Motors are updated only when an event expires, so with no events left they are set
            // to zero.
            if (index != events.Count)
            {
                events.RemoveRange(index, events.Count - index);
                UpdateMotors();
            }
        }

        /// <summary>
        /// Activates a vibration.
        /// </summary>
        /// <param name="count">The number of frames to vibrate for.</param>
        /// <param name="left">The intensity of the left motor.</param>
        /// <param name="right">The intensity of the right motor.</param>
        public void Vibrate(int count, float left, float right)
        {
            // Overlapping calls stack instead of replacing each other.
            events.Add(new GamePadVibrationEvent(count, left, right));
            UpdateMotors();
        }
    }
}
