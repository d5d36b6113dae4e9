/*
 * Checks the save file in two ways. In-process tests use LoadScreen and SaveScreen on save.xml
 * under Play.SaveFolder and afterwards delete the file, so later tests start without it. The other
 * tests run the built game as its own dotnet process with XDG_DATA_HOME set to a scratch folder,
 * on an X display. They read its window size with xwininfo, send keys with xdotool, and in one
 * case open a private Xvfb screen, so those tools must be on PATH.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class StorageTests
    {
        private static string SaveFile
        {
            get { return Path.Combine(Play.SaveFolder, "WagonAdventure", "save.xml"); }
        }

        /// <summary>
        /// Runs LoadScreen as TitleScreen does, on the way to a main menu.
        /// </summary>
        private static void Load()
        {
            // Play.Top is the screen LoadScreen returns to; the new main menu is where it goes
            // once loading is done.
            Play.Show(new LoadScreen(Play.Top, new MainMenuScreen(Play.Game)));
        }

        [Fact]
        public void SettingsSavedBySaveScreenAreReadBackByLoadScreen()
        {
            Load();
            Play.Reach<MainMenuScreen>(5);
            Play.Game.SaveState.MusicVolume = 3;
            Play.Game.SaveState.ShootKey = Keys.K;
            Play.Game.SaveState.UnlockedSurvival.Add("Plains");

            Play.Show(new SaveScreen(Play.Top, new MainMenuScreen(Play.Game)));
            Play.Reach<MainMenuScreen>(5);
            Assert.True(File.Exists(SaveFile));

            // A fresh SaveState, so the values asserted next can only have come from the file.
            Play.Game.SaveState = new SaveState();
            Load();
            Play.Reach<MainMenuScreen>(5);
            Assert.Equal(3, Play.Game.SaveState.MusicVolume);
            Assert.Equal(Keys.K, Play.Game.SaveState.ShootKey);
            Assert.Contains("Plains", Play.Game.SaveState.UnlockedSurvival);
            File.Delete(SaveFile);
            // Leaves the shared game with a new, sanitized SaveState, so the changed volume, key
            // and unlock don't carry into other tests.
            Play.Game.SaveState = new SaveState();
            Play.Game.SaveState.Sanitize();
        }

        [Fact]
        public void ACorruptSaveFileGivesLoadScreensErrorDialogAndTurnsSavingOff()
        {
            Load();
            Play.Reach<MainMenuScreen>(5);
            // Cut-off XML that cannot be parsed.
            File.WriteAllText(SaveFile, "<SaveState><MusicVolume>loud");

            Load();
            Play.Reach<ConfirmationDialogScreen>(120);
            // A null device is how saving is turned off.
            Assert.Null(Play.Game.SelectedDevice);

            // Retry comes back to LoadScreen, which fails again on the same file; OK moves on.
            Play.Press(Keys.Right);
            // Right then Enter picks Retry.
            Play.Press(Keys.Enter);
            Play.Reach<ConfirmationDialogScreen>(120);
            // Enter on OK gives up and goes on to the main menu.
            Play.Press(Keys.Enter);
            Play.Reach<MainMenuScreen>(5);
            File.Delete(SaveFile);
        }

        /// <summary>
        /// The built game, to be started as a program that keeps its save.xml under home.
        /// </summary>
        private static ProcessStartInfo Program(string home)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "WagonAdventure.dll");
            start.WorkingDirectory = AppContext.BaseDirectory;
            // Points the game's data folder at home, which gives the home/WagonAdventure/save.xml
            // layout that StartWith writes.
            start.Environment["XDG_DATA_HOME"] = home;
            return start;
        }

        /// <summary>
        /// Starts the game as a program with this save.xml, and returns the size of its window.
        /// </summary>
        private static string StartWith(string saveXml)
        {
            string home = Path.Combine(Play.SaveFolder, "program");
            Directory.CreateDirectory(Path.Combine(home, "WagonAdventure"));
            File.WriteAllText(Path.Combine(home, "WagonAdventure", "save.xml"), saveXml);

            ProcessStartInfo start = Program(home);
            // Keeps the game's console output out of the test run's output.
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process game = Process.Start(start))
            {
                try
                {
                    // The window opens at MonoGame's default size and is then resized to the
                    // settings, so a size counts once it has held for a second.
                    string last = null;
                    int same = 0;
                    // Polls every 200 ms, up to 100 times (20 s). It stops early if the game exits
                    // or the size has matched the previous poll 5 times in a row, about one
                    // second.
                    for (int i = 0; i < 100 && !game.HasExited && same < 5; i++)
                    {
                        System.Threading.Thread.Sleep(200);
                        Process window = Process.Start(new ProcessStartInfo("xwininfo", "-name WagonAdventure") { RedirectStandardOutput = true, RedirectStandardError = true });
                        Match size = Regex.Match(window.StandardOutput.ReadToEnd(), @"Width: (\d+)\s+Height: (\d+)");
                        window.WaitForExit();
                        // No match means no window yet; null never equals last, so the count
                        // starts again.
                        string now = size.Success ? size.Groups[1].Value + "x" + size.Groups[2].Value : null;
                        same = now != null && now == last ? same + 1 : 0;
                        last = now;
                    }
                    // "exited" makes a failed assert show that the game quit rather than a size.
                    return game.HasExited ? "exited" : last;
                }
                finally
                {
                    // Runs even when polling throws, so no game process is left running.
                    if (!game.HasExited)
                        game.Kill();
                }
            }
        }

        [Fact]
        public void ProgramStartsWithTheSavedSettingsOrTheDefaultsWhenTheFileIsCorrupt()
        {
            // A valid file gives its own 640x360; a truncated one falls back to the 1280x720
            // default.
            Assert.Equal("640x360", StartWith("<SaveState><FullScreen>false</FullScreen><Resolution><Width>640</Width><Height>360</Height></Resolution></SaveState>"));
            Assert.Equal("1280x720", StartWith("<SaveState><Resolution><Width>640"));
        }

        [Fact]
        public void AFirstStartWithoutASaveFileRunsFullScreenAtTheDesktopsDisplayMode()
        {
            string home = Path.Combine(Play.SaveFolder, "first");
            string save = Path.Combine(home, "WagonAdventure", "save.xml");
            // A screen of its own, so the desktop's mode is not the default 1280x720.
            using (Process screen = Process.Start(new ProcessStartInfo("Xvfb", "-displayfd 1 -screen 0 1024x600x24") { RedirectStandardOutput = true }))
            {
                // With -displayfd 1, Xvfb prints the display number it picked on stdout, and ":"
                // makes it a DISPLAY value.
                string display = ":" + screen.StandardOutput.ReadLine();
                ProcessStartInfo start = Program(home);
                start.Environment["DISPLAY"] = display;
                using (Process game = Process.Start(start))
                {
                    try
                    {
                        // Title, main menu, Help & Options, and back, which saves the settings.
                        foreach (string key in new[] { "space", "Down", "Down", "Down", "Return", "Escape" })
                        {
                            // Ten seconds before space so the game can reach the title screen,
                            // then half a second between menu keys.
                            System.Threading.Thread.Sleep(key == "space" ? 10000 : 500);
                            // Each key is held down for 0.15 s before it is released, instead of a
                            // single instant tap.
                            ProcessStartInfo press = new ProcessStartInfo("xdotool", "keydown " + key + " sleep 0.15 keyup " + key);
                            press.Environment["DISPLAY"] = display;
                            Process.Start(press).WaitForExit();
                        }
                        // Waits up to 50 × 200 ms (10 s) for the save to appear, then another 500
                        // ms so it can be fully written before the kill.
                        for (int i = 0; i < 50 && !File.Exists(save); i++)
                            System.Threading.Thread.Sleep(200);
                        System.Threading.Thread.Sleep(500);
                    }
                    finally
                    {
                        game.Kill();
                        screen.Kill();
                    }
                }
            }
            using (Stream stream = File.OpenRead(save))
            {
                // Read with the same XmlSerializer type the game's SaveState uses.
                SaveState saved = (SaveState)new System.Xml.Serialization.XmlSerializer(typeof(SaveState)).Deserialize(stream);
                Assert.True(saved.FullScreen);
                // 1024x600 is the Xvfb screen's mode, not the 1280x720 default, so these values
                // can only have come from the desktop.
                Assert.Equal(1024, saved.Resolution.Width);
                Assert.Equal(600, saved.Resolution.Height);
            }
        }
    }
}
