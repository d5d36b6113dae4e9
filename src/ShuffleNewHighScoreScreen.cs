/*
 * Shows a New High Score or Game Over banner for a fixed time, then continues to the Shuffle high
 * score table. The constructor compares the score with the saved best and records it if it is
 * higher. That same comparison picks the voice sound and the message. A new high score goes
 * through a SaveScreen, so the record is stored before the table appears.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// A screen that is shown when the player gets a new high score (or game over) in a Shuffle game.
    /// </summary>
    public class ShuffleNewHighScoreScreen : Scene
    {
        public const string SONG = "TitleTheme";
        /// <summary>
        /// This is integer division, and counter later becomes TICKS_PER_SECOND * TIME, which
        /// equals 180 ticks only when TICKS_PER_SECOND divides 180. For example, 60 gives TIME 3
        /// and 180 ticks, while 50 would give TIME 3 and 150 ticks.
        /// </summary>
        public const int TIME = 180 / Game.TICKS_PER_SECOND;
        public const string NEW_SCORE_SOUND = "Sounds/congratulationsvoice";
        public const string GAME_OVER_SOUND = "Sounds/gameovervoice";
        public const string NEW_SCORE_MESSAGE = "New High Score!";
        public const string GAME_OVER_MESSAGE = "Game Over";

        private int score;
        private bool newHighScore;
        private TextRenderer textRenderer;
        private SoundEffect sound;
        private int counter;

        public ShuffleNewHighScoreScreen(Game game, int score)
            : base(game)
        {
            textRenderer = new TextRenderer(Game.Content);
            this.score = score;
            // A tie is not a new record, so an equal score shows Game Over and nothing is saved.
            if (Game.SaveState.ShuffleScore >= score)
            {
                newHighScore = false;
            }
            else
            {
                Game.SaveState.ShuffleScore = score;
                newHighScore = true;
            }
            sound = Game.LoadSound(newHighScore ? NEW_SCORE_SOUND : GAME_OVER_SOUND);
            counter = Game.TICKS_PER_SECOND * TIME;
            Song = SONG;
        }

        public override void Update(ControlState state)
        {
            // The sound plays on the first update, and clearing the field keeps it from playing
            // again.
            if (sound != null)
            {
                Game.PlaySound(sound);
                sound = null;
            }
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                if (newHighScore)
                {
                    // Scores of RandomWagonType.DAYS_CUTOFF or more also go through the wagon unlock
                    // screen before the high score table.
                    if (score >= RandomWagonType.DAYS_CUTOFF)
                    {
                        SwitchTo = new SaveScreen(this, new WagonUnlockScreen(Game, new RandomWagonType(Game), new ShuffleHighScoreScreen(Game, score)));
                    }
                    else
                    {
                        SwitchTo = new SaveScreen(this, new ShuffleHighScoreScreen(Game, score));
                    }
                }
                else
                {
                    SwitchTo = new ShuffleHighScoreScreen(Game, score);
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            string message = newHighScore ? NEW_SCORE_MESSAGE : GAME_OVER_MESSAGE;
            // Centers the message. Its width is Length cells plus Length - 1 gaps, and half of
            // that is subtracted from the center X.
            textRenderer.Draw(spriteBatch, new Vector2(Game.TitleSafeArea.Center.X - ((message.Length * TextRenderer.CHARACTER_WIDTH + (message.Length - 1) * TextRenderer.INTER_CHARACTER_WIDTH) / 2), 
                Game.TitleSafeArea.Center.Y - TextRenderer.CHARACTER_HEIGHT / 2), 
                Color.White, message);

        }
    }
}
