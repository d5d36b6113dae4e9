/*
 * Fills a new SaveState with out-of-range and malformed values, like those a save file could hold,
 * and checks that Sanitize repairs each one.
 */
using System.Collections.Generic;
using Xunit;

namespace WagonAdventure.Tests
{
    public class SaveStateTests
    {
        [Fact]
        public void SanitizeBringsEveryValueReadFromAFileBackIntoRange()
        {
            SaveState state = new SaveState();
            state.DefaultNames = new List<string> { "Abigail Longname", null, "Eli" };
            // -1 and FaceRenderer.NUM lie outside the face range, so both become 0, while 3 is
            // kept.
            state.DefaultFaces = new List<int> { -1, FaceRenderer.NUM, 3 };
            // A one-entry list set beside three names comes back empty.
            state.DefaultMale = new List<bool> { true };
            state.UnlockedWagons = new List<string>();
            state.UnlockedSurvival = null;
            // A volume above the maximum returns to the default rather than being clamped to the
            // maximum; text speed is handled the same way.
            state.MusicVolume = SaveState.MAX_MUSIC_VOLUME + 1;
            state.ShuffleScore = -5;
            // A width of 0 is replaced by 1280, while the valid height of 720 is kept.
            state.Resolution = new Resolution(0, 720);
            state.TextSpeed = SaveState.MAX_TEXT_SPEED + 1;

            state.Sanitize();

            // The long name is cut to 12 characters, and the null name becomes the word "Null".
            Assert.Equal(new List<string> { "Abigail Long", "Null", "Eli" }, state.DefaultNames);
            Assert.Equal(new List<int> { 0, 0, 3 }, state.DefaultFaces);
            Assert.Empty(state.DefaultMale);
            // An empty wagon list gets the single entry "The standard.", and a null survival list
            // becomes an empty one.
            Assert.Equal(new List<string> { "The standard." }, state.UnlockedWagons);
            Assert.Empty(state.UnlockedSurvival);
            Assert.Equal(SaveState.DEFAULT_MUSIC_VOLUME, state.MusicVolume);
            Assert.Equal(0, state.ShuffleScore);
            Assert.Equal(1280, state.Resolution.Width);
            Assert.Equal(720, state.Resolution.Height);
            Assert.Equal(SaveState.DEFAULT_TEXT_SPEED, state.TextSpeed);
        }
    }
}
