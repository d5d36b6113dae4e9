using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashLoadsTheContentThenTitleAndSpaceLeadToTheMainMenu()
        {
            Play.Game.Reset();
            Play.Step();
            Assert.IsType<SplashScreen>(Play.Scene);
            Play.Reach<ContentLoadingScreen>();
            Play.Reach<TitleScreen>();
            // The title's song has been asked of the music banks and audio is still on.
            Assert.NotNull(Play.Game.LoadSound(Game.PAUSE_SOUND));

            Play.Press(Keys.Space);
            Assert.True(Play.Until(s => s is MainMenuScreen, 10), "stuck at " + Play.Scene.GetType().Name);
            Assert.NotNull(Play.Game.SelectedDevice);
        }
    }
}
