/*
 * Drives the options screens by key presses on the shared game and reads back the save file. Each
 * test checks that a change is written and, for graphics, that it is applied to the graphics
 * device. Fresh must run first: it gives default settings, a storage device and no save file, so a
 * test can tell whether anything was saved. Tests that change the screen mode restore a 1280x720
 * window in finally. Menu entries are reached by the number of Down presses that Choose makes.
 */
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace WagonAdventure.Tests
{
    public class OptionsTests
    {
        private static readonly string SAVE_FILE = Path.Combine(Play.SaveFolder, StorageSelectionScreen.CONTAINER_NAME, StorageSelectionScreen.SAVE_FILE);

        /// <summary>
        /// Default settings, a storage device to save on and no save file yet.
        /// </summary>
        private static void Fresh()
        {
            Play.Game.Reset();
            Play.Game.SelectedDevice = StorageDevice.EndShowSelector(StorageDevice.BeginShowSelector(null, null));
            if (File.Exists(SAVE_FILE))
                File.Delete(SAVE_FILE);
        }

        private static SaveState Saved()
        {
            // Deserializes the file afresh on every call, so each use reflects what is on disk at
            // that moment.
            using (Stream stream = File.OpenRead(SAVE_FILE))
                return (SaveState)new XmlSerializer(typeof(SaveState)).Deserialize(stream);
        }

        private static void OpenOptions()
        {
            Play.Show(new MainMenuScreen(Play.Game));
            // Three Down presses reach the options entry of the main menu.
            Play.Choose(3);
            Assert.IsType<PCOptionsScreen>(Play.Scene);
        }

        private static void BackToWindowed1280x720()
        {
            // Writes the default size and windowed mode into the settings and applies them, so
            // later tests do not inherit a changed screen mode.
            Play.Game.SaveState.Resolution = new Resolution(Game.BACK_BUFFER_WIDTH, Game.BACK_BUFFER_HEIGHT);
            Play.Game.SaveState.FullScreen = false;
            Play.Game.ChangeScreenSettings();
        }

        [Fact]
        public void KeysRemappedOnTheMovementAndShootingScreensAreSavedAndPlayWithThem()
        {
            Fresh();
            OpenOptions();
            Play.Choose(0);                 // Controls
            Play.Choose(1);                 // Keyboard & Mouse
            Assert.IsType<PCControlsScreen>(Play.Scene);
            Play.Press(Keys.Right);
            Play.Press(Keys.Enter);         // Edit
            Assert.IsType<MovementRemappingScreen>(Play.Scene);

            Play.Press(Keys.Enter);         // Move Up waits for a key
            Play.Press(Keys.I);
            Play.Choose(4);                 // Shooting...
            // Reach steps with no input and fails if the screen has not appeared within 5 ticks.
            Play.Reach<ShootingRemappingScreen>(5);
            Play.Press(Keys.Enter);         // Shoot waits for a key
            Play.Press(Keys.LeftControl);
            Play.Choose(6);                 // Done Editing
            Play.Reach<PCControlsOptionsScreen>(5);

            // The keys are read from the file, which shows that leaving the editing screens saved
            // them.
            SaveState saved = Saved();
            Assert.Equal(Keys.I, saved.MoveUpKey);
            Assert.Equal(Keys.LeftControl, saved.ShootKey);

            // A new survival scene plays with the remapped settings, and a smaller top edge means
            // the player moved up the screen.
            Play.Show(new PlainsSurvivalScene(Play.Game));
            ActionScene scene = (ActionScene)Play.Scene;
            float y = scene.PlayerCharacter.Bounds.Min.Y;
            Play.Until(s => false, 10, Keys.I);
            Assert.True(scene.PlayerCharacter.Bounds.Min.Y < y, "the new key does not move the player up");
        }

        [Fact]
        public void WhileWaitingForAKeyOnlyASingleKeyTheGameCanShowIsTaken()
        {
            Fresh();
            // Shown directly, with a main menu as the screen it returns to.
            Play.Show(new ShootingRemappingScreen(Play.Game, new MainMenuScreen(Play.Game)));
            Play.Press(Keys.Enter);         // Shoot waits for a key
            Play.Press(Keys.F1);            // not in the list
            Play.Press(Keys.J, Keys.K);     // two at once
            Play.Press(Keys.Tab);
            Play.Choose(6);                 // Done Editing
            Play.Reach<MainMenuScreen>(5);
            // Had F1 or the J and K chord been taken, the wait would have ended before Tab, so Tab
            // being saved shows both were ignored.
            Assert.Equal(Keys.Tab, Saved().ShootKey);
        }

        [Fact]
        public void AConflictingMappingIsWarnedCancelKeepsEditingUnsavedAndOkSavesIt()
        {
            Fresh();
            Scene back = new MainMenuScreen(Play.Game);
            Play.Show(new MovementRemappingScreen(Play.Game, back));
            Scene editing = Play.Scene;
            // S is already Move Down's key, so the two bindings conflict.
            Play.Press(Keys.Enter);         // Move Up on the Move Down key
            Play.Press(Keys.S);
            Play.Choose(5);                 // Done Editing
            Assert.IsType<ConfirmationDialogScreen>(Play.Scene);

            Play.Press(Keys.Right);
            Play.Press(Keys.Enter);         // Cancel
            // Cancel returns to the same editing object, and no file exists, so nothing was saved.
            Assert.Same(editing, Play.Scene);
            Assert.False(File.Exists(SAVE_FILE));

            // The cursor is still on Done Editing, so Enter alone reopens the warning.
            Play.Press(Keys.Enter);         // Done Editing again
            Assert.IsType<ConfirmationDialogScreen>(Play.Scene);
            Play.Press(Keys.Enter);         // OK
            Assert.Same(back, Play.Reach<MainMenuScreen>(5));
            // OK saves the conflict as it stands: Move Up and Move Down both on S.
            Assert.Equal(Keys.S, Saved().MoveUpKey);
            Assert.Equal(Keys.S, Saved().MoveDownKey);
        }

        [Fact]
        public void MouseAndVibrationTogglesAreSavedOnLeavingTheControlsOptions()
        {
            Fresh();
            OpenOptions();
            Play.Choose(0);                 // Controls
            Play.Choose(2);                 // Mouse OFF
            Play.Choose(1);                 // Vibration OFF
            // The toggles are checked only in the file written after leaving the screen with
            // Escape.
            Play.Press(Keys.Escape);
            Play.Reach<PCOptionsScreen>(5);
            SaveState saved = Saved();
            Assert.False(saved.UseMouse);
            Assert.False(saved.Vibration);
        }

        [Fact]
        public void TheChosenResolutionAndEffectsAreAppliedOnLeavingTheGraphicsOptionsAndSaved()
        {
            Fresh();
            // Xvfb offers only 1280x720, so the window starts smaller to leave a size to choose.
            Play.Game.SaveState.Resolution = new Resolution(1024, 576);
            Play.Game.ChangeScreenSettings();
            try
            {
                OpenOptions();
                Play.Choose(1);             // Graphics
                Assert.IsType<PCGraphicsOptionsScreen>(Play.Scene);
                Play.Press(Keys.Right);      // 1024x576 -> 1280x720
                Play.Choose(2);             // CRT Effect OFF
                Play.Choose(1);             // Motion Blur OFF
                Play.Press(Keys.Escape);
                // Up to 120 ticks are allowed here, far more than the 5 used elsewhere.
                Play.Reach<PCOptionsScreen>(120);

                PresentationParameters screen = Play.Game.GraphicsDevice.PresentationParameters;
                Assert.Equal(1280, screen.BackBufferWidth);
                Assert.Equal(720, screen.BackBufferHeight);
                SaveState saved = Saved();
                Assert.Equal(1280, saved.Resolution.Width);
                Assert.Equal(720, saved.Resolution.Height);
                Assert.False(saved.CRTEffect);
                Assert.False(saved.MotionBlur);
            }
            finally
            {
                // In finally, so a failed assertion still restores the window for the remaining
                // tests.
                BackToWindowed1280x720();
            }
        }

        [Fact]
        public void FullScreenIsSwitchedOnAndBackOffAtTheSameResolution()
        {
            Fresh();
            // Both effects are turned off, as SceneTests does to keep each frame cheap, because
            // these steps may run for up to 120 ticks.
            Play.Game.SaveState.CRTEffect = Play.Game.SaveState.MotionBlur = false;
            try
            {
                // A new graphics screen is built on each pass with its cursor at the top, so the
                // same entry is toggled: on the first pass it turns full screen on, and on the
                // second it turns it off.
                for (int i = 0; i < 2; i++)
                {
                    Play.Show(new PCGraphicsOptionsScreen(Play.Game, new MainMenuScreen(Play.Game)));
                    Play.Choose(1);         // Full Screen ON, then OFF
                    Play.Press(Keys.Escape);
                    Play.Reach<MainMenuScreen>(120);
                    Assert.Equal(i == 0, Play.Game.GraphicsDevice.PresentationParameters.IsFullScreen);
                    Assert.Equal(i == 0, Saved().FullScreen);
                }
                // After the switch back, the width must still be 1280, so the resolution survived
                // the round trip.
                Assert.Equal(1280, Play.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            }
            finally
            {
                BackToWindowed1280x720();
            }
        }

        [Fact]
        public void MusicVolumeAndTextSpeedChangedInTheOptionsAreSaved()
        {
            Fresh();
            OpenOptions();
            // Two Down presses reach Music Volume, and Left lowers it by one; a further Down
            // reaches Text Speed, and Right raises it by one.
            Play.Press(Keys.Down);
            Play.Press(Keys.Down);
            Play.Press(Keys.Left);          // Music Volume
            Play.Press(Keys.Down);
            Play.Press(Keys.Right);         // Text Speed
            Play.Press(Keys.Escape);
            Play.Reach<MainMenuScreen>(5);
            SaveState saved = Saved();
            Assert.Equal(SaveState.DEFAULT_MUSIC_VOLUME - 1, saved.MusicVolume);
            Assert.Equal(SaveState.DEFAULT_TEXT_SPEED + 1, saved.TextSpeed);
        }

        [Fact]
        public void MusicVolumeAndTextSpeedStopAtTheirEnds()
        {
            // There is no Fresh here, because only the in-memory settings are checked and no file
            // is read.
            Play.Game.Reset();
            // Each pair is set and then pushed past its end: the maximum pair with Right, and the
            // pair of 0 and the minimum text speed with Left.
            int[][] ends = { new[] { SaveState.MAX_MUSIC_VOLUME, SaveState.MAX_TEXT_SPEED }, new[] { 0, SaveState.MIN_TEXT_SPEED } };
            foreach (int[] end in ends)
            {
                Play.Game.SaveState.MusicVolume = end[0];
                Play.Game.SaveState.TextSpeed = end[1];
                Keys beyond = end[0] == 0 ? Keys.Left : Keys.Right;
                Play.Show(new PCOptionsScreen(Play.Game, new MainMenuScreen(Play.Game)));
                Play.Press(Keys.Down);
                Play.Press(Keys.Down);
                Play.Press(beyond);
                Play.Press(Keys.Down);
                Play.Press(beyond);
                // The screen is unchanged and both values stay at their ends, so a press beyond an
                // end neither changes the value nor leaves the screen.
                Assert.IsType<PCOptionsScreen>(Play.Scene);
                Assert.Equal(end[0], Play.Game.SaveState.MusicVolume);
                Assert.Equal(end[1], Play.Game.SaveState.TextSpeed);
            }
        }
    }
}
