/*
 * Shows a survival mode's title and its best saved time, plus the latest time after a run, over an
 * animated backdrop scene. Three stars light up according to how long the best time lasted. A
 * two-button horizontal menu either switches to the scene passed in, which the caller builds
 * beforehand, or goes back to SurvivalMenuScreen. The constructor lays out every element relative
 * to the title-safe area and reads the save state once, so the best time shown stays fixed while
 * the screen is open.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class SurvivalHighScoreScreen : Scene
    {
        public const string STAR_GRAPHIC = "Graphics/star";

        public const int BUFFER = 4;

        /// <summary>
        /// Star thresholds are in seconds; Draw multiplies them by TICKS_PER_SECOND to compare them
        /// with saved times, which are counted in ticks.
        /// </summary>
        public const int ONE_STAR_SECONDS = 60;

        public const int TWO_STAR_SECONDS = ONE_STAR_SECONDS * 2;
        public const int THREE_STAR_SECONDS = ONE_STAR_SECONDS * 3;

        private ActionScene backdropScene;

        private string modeTitle;

        private Scene scene;

        private TextRenderer textRenderer;

        private HorizontalMenu menu;

        private TextButton okButton;

        private TextButton backButton;

        private TextBox scoresTextBox;

        private int bestTime;

        private Texture2D star;

        /// <summary>
        /// A lastTime of -1 marks that no run has just ended: the buttons read Let's Go! and Go
        /// Back, and no Your Time is shown.
        /// </summary>
        public SurvivalHighScoreScreen(Game game, string modeTitle, Scene scene) : this(game, modeTitle, scene, -1)
        {
        }

        public SurvivalHighScoreScreen(Game game, string modeTitle, Scene scene, int lastTime) : base(game)
        {
            this.modeTitle = modeTitle;
            this.scene = scene;

            backdropScene = new IntroFallingScene(Game, EmigrantParty.Random(Game));

            textRenderer = new TextRenderer(Game.Content);            

            star = Game.Content.Load<Texture2D>(STAR_GRAPHIC);

            // A single text row whose centre sits one eighth of the title-safe height above that
            // area's bottom, inset by BUFFER on both sides.
            menu = new HorizontalMenu(game, new BoundingRectangle(Game.TitleSafeArea.Min.X + BUFFER,
                Game.TitleSafeArea.Max.Y - Game.TitleSafeArea.Height / 8 - TextRenderer.CHARACTER_HEIGHT / 2,
                Game.TitleSafeArea.Width - 2 * BUFFER, TextRenderer.CHARACTER_HEIGHT));

            okButton = new TextButton(game, Vector2.Zero, lastTime < 0 ? "Let's Go!" : "Again!");
            menu.Items.Add(okButton);

            backButton = new TextButton(game, Vector2.Zero, lastTime < 0 ? "Go Back" : "No More");
            menu.Items.Add(backButton);

            menu.Selected = true;
            menu.SelectedIndex = 0;

            bestTime = 0;
            // Takes the largest Time among saved scores with this exact mode title, skipping null
            // entries. With no match, bestTime stays 0 and no star lights.
            foreach (SurvivalScore ss in Game.SaveState.SurvivalScores)
            {
                if (ss != null && modeTitle.Equals(ss.ModeTitle) && ss.Time > bestTime)
                {
                    bestTime = ss.Time;                    
                }
            }
            string text = "Best Time: " + Game.FormatTime(bestTime);
            if (lastTime >= 0)
            {
                // The latest time comes first, so both times appear on one line.
                text = "Your Time: " + Game.FormatTime(lastTime) + " " + text;
            }
            scoresTextBox = new TextBox(game, new BoundingRectangle(Game.TitleSafeArea.Min.X + BUFFER,
                Game.TitleSafeArea.Min.Y + Game.TitleSafeArea.Height / 4,
                Game.TitleSafeArea.Width - 2 * BUFFER, Game.TitleSafeArea.Height / 4), text);
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            // A fresh ControlState carries no input, so the backdrop animates without reacting to
            // the player.
            backdropScene.Update(new ControlState());            

            menu.Update(state);

            if (okButton.ButtonPressed) 
            {                
                // Switches to the caller's prebuilt scene instance rather than constructing a new
                // one.
                SwitchTo = scene;                
            } 
            else if (backButton.ButtonPressed || state.MenuBackPressed) 
            {
                // The back sound is played here only when MenuBackPressed caused the exit, not
                // when the button itself was pressed.
                if (!backButton.ButtonPressed)
                {
                    Game.PlaySound(backButton.Sound);
                }
                SwitchTo = new SurvivalMenuScreen(Game);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draws the backdrop with DrawObjects, then blacks out the whole title-safe area on
            // top of it.
            backdropScene.DrawObjects(spriteBatch);            

            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X,
                (int)Game.TitleSafeArea.Min.Y, (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height),
                Color.Black);

            // Centres the title by treating its width as one character cell per letter plus one
            // gap fewer; a 5-letter title spans 5 widths and 4 gaps.
            textRenderer.Draw(spriteBatch, new Vector2(Game.TitleSafeArea.Center.X - 
                (modeTitle.Length * TextRenderer.CHARACTER_WIDTH + (modeTitle.Length - 1) * TextRenderer.INTER_CHARACTER_WIDTH) / 2,
                Game.TitleSafeArea.Min.Y + BUFFER),
                Color.White, modeTitle);

            // Each star is gold when bestTime, in frames, reaches its star's seconds.
            // For example, star 1 needs 3600.
            Color color = bestTime >= ONE_STAR_SECONDS * Game.TICKS_PER_SECOND ? Color.Gold : Color.Gray;
            spriteBatch.Draw(star, new Vector2(Game.TitleSafeArea.Min.X +
                Game.TitleSafeArea.Width * 1.0f / 4 - star.Width / 2,
                Game.TitleSafeArea.Max.Y - Game.TitleSafeArea.Height * 3.0f / 8 - star.Height / 2), color);

            color = bestTime >= TWO_STAR_SECONDS * Game.TICKS_PER_SECOND ? Color.Gold : Color.Gray;
            spriteBatch.Draw(star, new Vector2(Game.TitleSafeArea.Min.X + 
                Game.TitleSafeArea.Width * 2.0f / 4 - star.Width / 2, 
                Game.TitleSafeArea.Max.Y - Game.TitleSafeArea.Height * 3.0f / 8 - star.Height / 2), color);

            color = bestTime >= THREE_STAR_SECONDS * Game.TICKS_PER_SECOND ? Color.Gold : Color.Gray;
            spriteBatch.Draw(star, new Vector2(Game.TitleSafeArea.Min.X + 
                Game.TitleSafeArea.Width * 3.0f / 4 - star.Width / 2, 
                Game.TitleSafeArea.Max.Y - Game.TitleSafeArea.Height * 3.0f / 8 - star.Height / 2), color);

            scoresTextBox.Draw(spriteBatch);
            menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
