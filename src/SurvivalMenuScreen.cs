/*
 * Shows the survival-mode menu over a running underwater scene and routes the player's choice. The
 * constructor builds a vertical menu of five mode buttons plus Go Back and loads two feedback
 * sounds. Each Update recolours every mode button from the save state's unlocked list: white with
 * the up sound when unlocked, gray with the low sound when not. It then advances the backdrop and
 * the menu and reacts to at most one press. An unlocked mode leads to its high-score screen with a
 * fresh survival scene; a locked one opens a dialog that returns here.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class SurvivalMenuScreen : Scene
    {
        /// <summary>
        /// Equals the number of mode buttons built below, not counting Go Back.
        /// </summary>
        public const int NUM_MODES = 5;
        public const string UP_SOUND = "Sounds/beepbeepup";
        public const string LOW_SOUND = "Sounds/beepbeeplow";
        /// <summary>
        /// Each of these texts is shown in a ConfirmationDialogScreen when its mode is still
        /// locked.
        /// </summary>
        public const string FOREST_LOCKED_MESSAGE = "In Hard to Bear you shoot bears.  It's surprising!\n To unlock it keep playing the adventure.  Now!";
        public const string PLAINS_LOCKED_MESSAGE = "In Pain on the Plain you face buffalo and other dangers.\n To unlock it keep playing the adventure.  Yeah!";
        public const string DESERT_LOCKED_MESSAGE = "In Just Deserts you battle desert animals.  Crazy!\n To unlock it keep playing the adventure.  Let's go!";
        public const string UNDERWATER_LOCKED_MESSAGE = "In Fighting Fish you...  yeah.\n To unlock it keep playing the adventure.  Do it!";
        public const string MOUNTAIN_PASS_LOCKED_MESSAGE = "In Howlin Good Time you fight a merciless onslaught of wolves.\n To unlock it keep playing the adventure.  Fun!";

        /// <summary>
        /// This scene never gets player input: Update drives it with an empty ControlState, and
        /// Draw only draws its objects.
        /// </summary>
        private ActionScene backdropScene;
        private VerticalMenu menu;
        private TextButton forestButton;
        private TextButton plainsButton;
        private TextButton desertButton;
        private TextButton underwaterButton;
        private TextButton mountainPassButton;
        private TextButton backButton;
        private SoundEffect upSound;
        private SoundEffect lowSound;

        public SurvivalMenuScreen(Game game)
            : base(game)
        {
            // A new random party is created only to populate the backdrop scene.
            backdropScene = new IntroUnderwaterScene(Game, EmigrantParty.Random(Game));

            menu = new VerticalMenu(Game, Game.TitleSafeArea);

            forestButton = new TextButton(Game, Vector2.Zero, "Hard to Bear");
            menu.Items.Add(forestButton);

            plainsButton = new TextButton(Game, Vector2.Zero, "Pain on the Plain");
            menu.Items.Add(plainsButton);

            desertButton = new TextButton(Game, Vector2.Zero, "Just Deserts");
            menu.Items.Add(desertButton);

            underwaterButton = new TextButton(Game, Vector2.Zero, "Fighting Fish");
            menu.Items.Add(underwaterButton);

            mountainPassButton = new TextButton(Game, Vector2.Zero, "Howlin Good Time");
            menu.Items.Add(mountainPassButton);

            backButton = new TextButton(Game, Vector2.Zero, "Go Back");
            menu.Items.Add(backButton);

            // Selection starts on the first button, Hard to Bear.
            menu.Selected = true;
            menu.SelectedIndex = 0;

            upSound = Game.LoadSound(UP_SOUND);
            lowSound = Game.LoadSound(LOW_SOUND);
        }

        public override void Update(ControlState state)
        {
            base.Update(state);

            // The unlock checks compare exact strings, which must match both the button labels and
            // the names stored in UnlockedSurvival.
            bool forestMode = Game.SaveState.UnlockedSurvival.Contains("Hard to Bear");
            forestButton.TextColor = forestMode ? Color.White : Color.Gray;
            // Sounds are assigned before menu.Update, so a press in this frame uses the sound for
            // the current unlock state.
            forestButton.Sound = forestMode ? upSound : lowSound;

            bool plainsMode = Game.SaveState.UnlockedSurvival.Contains("Pain on the Plain");
            plainsButton.TextColor = plainsMode ? Color.White : Color.Gray;
            plainsButton.Sound = plainsMode ? upSound : lowSound;

            bool desertMode = Game.SaveState.UnlockedSurvival.Contains("Just Deserts");
            desertButton.TextColor = desertMode ? Color.White : Color.Gray;
            desertButton.Sound = desertMode ? upSound : lowSound;

            bool underwaterMode = Game.SaveState.UnlockedSurvival.Contains("Fighting Fish");
            underwaterButton.TextColor = underwaterMode ? Color.White : Color.Gray;
            underwaterButton.Sound = underwaterMode ? upSound : lowSound;

            bool mountainPassMode = Game.SaveState.UnlockedSurvival.Contains("Howlin Good Time");
            mountainPassButton.TextColor = mountainPassMode ? Color.White : Color.Gray;
            mountainPassButton.Sound = mountainPassMode ? upSound : lowSound;

            // A fresh ControlState keeps player input away from the backdrop scene.
            backdropScene.Update(new ControlState());
            menu.Update(state);

            bool locked = false;

            // The back test comes first, so it takes priority over any mode press in the same
            // frame. The back control acts the same as pressing the button.
            if (backButton.ButtonPressed || state.MenuBackPressed)
            {
                // Only the back-control route plays the sound here; a real button press skips this
                // call.
                if (!backButton.ButtonPressed)
                    Game.PlaySound(backButton.Sound);

                SwitchTo = new MainMenuScreen(Game);
            }
            else if (forestButton.ButtonPressed)
            {
                if (forestMode)
                    SwitchTo = new SurvivalHighScoreScreen(Game, "Hard to Bear", new ForestSurvivalScene(Game));
                else
                    SwitchTo = new ConfirmationDialogScreen(Game, FOREST_LOCKED_MESSAGE, this);

            } 
            else if (plainsButton.ButtonPressed)
            {
                if (plainsMode)
                    SwitchTo = new SurvivalHighScoreScreen(Game, "Pain on the Plain", new PlainsSurvivalScene(Game));
                else
                    SwitchTo = new ConfirmationDialogScreen(Game, PLAINS_LOCKED_MESSAGE, this);
            }
            else if (desertButton.ButtonPressed)
            {
                if (desertMode && !locked)
                    SwitchTo = new SurvivalHighScoreScreen(Game, "Just Deserts", new DesertSurvivalScene(Game));
                else
                    SwitchTo = new ConfirmationDialogScreen(Game, DESERT_LOCKED_MESSAGE, this);
            }
            else if (underwaterButton.ButtonPressed)
            {
                if (underwaterMode && !locked)
                    SwitchTo = new SurvivalHighScoreScreen(Game, "Fighting Fish", new UnderwaterSurvivalScene(Game));
                else
                    SwitchTo = new ConfirmationDialogScreen(Game, UNDERWATER_LOCKED_MESSAGE, this);
            }
            else if (mountainPassButton.ButtonPressed)
            {
                if (mountainPassMode && !locked)
                    SwitchTo = new SurvivalHighScoreScreen(Game, "Howlin Good Time", new MountainPassSurvivalScene(Game));
                else
                    SwitchTo = new ConfirmationDialogScreen(Game, MOUNTAIN_PASS_LOCKED_MESSAGE, this);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draw order matters: the backdrop goes first, then a black fill over the title-safe
            // area hides it there, then the menu and cursor are drawn on top.
            backdropScene.DrawObjects(spriteBatch);
            spriteBatch.Draw(Game.SingleWhitePixel, new Rectangle((int)Game.TitleSafeArea.Min.X, (int)Game.TitleSafeArea.Min.Y, (int)Game.TitleSafeArea.Width, (int)Game.TitleSafeArea.Height), Color.Black);

            menu.Draw(spriteBatch);

            DrawCursor(spriteBatch);
        }
    }
}
