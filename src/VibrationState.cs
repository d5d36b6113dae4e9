/*
 * Keeps one vibration tracker per controller slot and updates all four every frame. New vibration
 * requests go only to the selected player's controller, and only when the saved setting enables
 * vibration.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class VibrationState
    {
        private Game game;
        private GamePadVibrationState[] states;

        public VibrationState(Game game)
        {
            this.game = game;
            // Four entries, indexed by the PlayerIndex value cast to int.
            this.states = new GamePadVibrationState[4];
            for (int i = 0; i < 4; i++)
                states[i] = new GamePadVibrationState(game, (PlayerIndex)i);
        }

        public void Update(ControlState state)
        {
            for (int i = 0; i < 4; i++)
                states[i].Update(state);
        }

        public void Vibrate(int count, float left, float right)
        {
            if (game.SaveState.Vibration)
                states[(int)game.SelectedPlayerIndex].Vibrate(count, left, right);
        }
    }
}
