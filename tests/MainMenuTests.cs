/*
 * Walks the main menu: its fifth entry opens a confirmation that Enter closes, returning to the
 * same menu object, and its second entry sets the exit flag.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void CreditsDialogReturnsToTheMenuAndQuitGameExits()
        {
            MainMenuScreen menu = new MainMenuScreen(Play.Game);
            Play.Show(menu);
            Play.Choose(4);
            Assert.IsType<ConfirmationDialogScreen>(Play.Scene);
            Play.Press(Keys.Enter);
            Assert.Same(menu, Play.Scene);

            Assert.False(Play.Exiting);
            Play.Choose(1);
            Assert.True(Play.Exiting);
            // Cleared so later tests on the shared game start with no exit request.
            Play.Exiting = false;
        }
    }
}
