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

            Play.Game.SaveState = new SaveState();
            Load();
            Play.Reach<MainMenuScreen>(5);
            Assert.Equal(3, Play.Game.SaveState.MusicVolume);
            Assert.Equal(Keys.K, Play.Game.SaveState.ShootKey);
            Assert.Contains("Plains", Play.Game.SaveState.UnlockedSurvival);
            File.Delete(SaveFile);
            Play.Game.SaveState = new SaveState();
            Play.Game.SaveState.Sanitize();
        }

        [Fact]
        public void ACorruptSaveFileGivesLoadScreensErrorDialogAndTurnsSavingOff()
        {
            Load();
            Play.Reach<MainMenuScreen>(5);
            File.WriteAllText(SaveFile, "<SaveState><MusicVolume>loud");

            Load();
            Play.Reach<ConfirmationDialogScreen>(120);
            Assert.Null(Play.Game.SelectedDevice);

            // Retry comes back to LoadScreen, which fails again on the same file; OK moves on.
            Play.Press(Keys.Right);
            Play.Press(Keys.Enter);
            Play.Reach<ConfirmationDialogScreen>(120);
            Play.Press(Keys.Enter);
            Play.Reach<MainMenuScreen>(5);
            File.Delete(SaveFile);
        }

        /// <summary>
        /// Starts the game as a program with this save.xml, and returns the size of its window.
        /// </summary>
        private static string StartWith(string saveXml)
        {
            string home = Path.Combine(Play.SaveFolder, "program");
            Directory.CreateDirectory(Path.Combine(home, "WagonAdventure"));
            File.WriteAllText(Path.Combine(home, "WagonAdventure", "save.xml"), saveXml);

            ProcessStartInfo start = new ProcessStartInfo("dotnet", "WagonAdventure.dll");
            start.WorkingDirectory = AppContext.BaseDirectory;
            start.Environment["XDG_DATA_HOME"] = home;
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
                    for (int i = 0; i < 100 && !game.HasExited && same < 5; i++)
                    {
                        System.Threading.Thread.Sleep(200);
                        Process window = Process.Start(new ProcessStartInfo("xwininfo", "-name WagonAdventure") { RedirectStandardOutput = true, RedirectStandardError = true });
                        Match size = Regex.Match(window.StandardOutput.ReadToEnd(), @"Width: (\d+)\s+Height: (\d+)");
                        window.WaitForExit();
                        string now = size.Success ? size.Groups[1].Value + "x" + size.Groups[2].Value : null;
                        same = now != null && now == last ? same + 1 : 0;
                        last = now;
                    }
                    return game.HasExited ? "exited" : last;
                }
                finally
                {
                    if (!game.HasExited)
                        game.Kill();
                }
            }
        }

        [Fact]
        public void ProgramStartsWithTheSavedSettingsOrTheDefaultsWhenTheFileIsCorrupt()
        {
            Assert.Equal("640x360", StartWith("<SaveState><FullScreen>false</FullScreen><Resolution><Width>640</Width><Height>360</Height></Resolution></SaveState>"));
            Assert.Equal("1280x720", StartWith("<SaveState><Resolution><Width>640"));
        }
    }
}
