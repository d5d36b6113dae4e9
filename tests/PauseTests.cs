/*
 * Checks the pause menu that Escape opens from an action scene. Its first entry resumes the same
 * scene object, its second opens the options and comes back to the same pause menu, and its third
 * goes to the main menu. Playing resets the game and starts a plains survival scene. In shuffle
 * mode, Scene gives the scene that shuffle mode runs, while Top gives the game's own scene, so
 * both are checked.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class PauseTests
    {
        private static ActionScene Playing()
        {
            Play.Game.Reset();
            Play.Show(new PlainsSurvivalScene(Play.Game));
            return (ActionScene)Play.Scene;
        }

        [Fact]
        public void EscPausesTheActionSceneWhichStandsStillUntilContinueResumesIt()
        {
            ActionScene scene = Playing();
            Play.Press(Keys.Escape);
            Assert.IsType<PauseMenuScreen>(Play.Scene);

            Vector2 at = scene.PlayerCharacter.Bounds.Min;
            // Holding D for 10 ticks while paused must leave the player where it was.
            Play.Until(s => false, 10, Keys.D);
            Assert.Equal(at, scene.PlayerCharacter.Bounds.Min);

            Play.Choose(0);
            Assert.Same(scene, Play.Scene);
            // After Continue, the same 10 ticks of D must move the player right, which means a
            // larger x.
            Play.Until(s => false, 10, Keys.D);
            Assert.True(scene.PlayerCharacter.Bounds.Min.X > at.X);
        }

        [Fact]
        public void QuitToMainMenuLeavesTheGameForTheMainMenu()
        {
            Playing();
            Play.Press(Keys.Escape);
            Play.Choose(2);                 // Quit to Main Menu
            Assert.IsType<MainMenuScreen>(Play.Scene);
        }

        [Fact]
        public void HelpAndOptionsFromThePauseMenuComeBackToItAndTheGameCanContinue()
        {
            ActionScene scene = Playing();
            Play.Press(Keys.Escape);
            // The pause menu object is kept so the test can check that leaving the options returns
            // to that same object.
            Scene pause = Play.Scene;
            Play.Choose(1);                 // Help & Options
            Assert.IsType<PCOptionsScreen>(Play.Scene);

            Play.Press(Keys.Escape);
            Assert.Same(pause, Play.Scene);
            // The test expects the cursor to stay on Help & Options, so one Up press reaches
            // Continue Adventure.
            Play.Press(Keys.Up);
            Play.Press(Keys.Enter);         // Continue Adventure
            Assert.Same(scene, Play.Scene);
        }

        [Fact]
        public void InShuffleModeEscPausesOnlyTheActionSceneAndContinueReturnsIntoShuffleMode()
        {
            Play.Game.Reset();
            Play.Game.SaveState.CRTEffect = Play.Game.SaveState.MotionBlur = false;
            Play.Show(new ShuffleMode(Play.Game));
            Scene shuffle = Play.Top;
            // Escape before any action scene does not pause, so the opening message screen is
            // still shown.
            Play.Press(Keys.Escape);
            Assert.IsType<MessageScreen>(Play.Scene);

            // The test waits without input for up to 600 ticks until shuffle mode reaches an
            // action scene.
            Assert.True(Play.Until(s => s is ActionScene, 600));
            Scene scene = Play.Scene;
            Play.Press(Keys.Escape);
            // The pause menu replaces shuffle mode as the game's own scene; after Continue, both
            // the same shuffle mode and its same inner scene must come back.
            Assert.IsType<PauseMenuScreen>(Play.Top);
            Play.Choose(0);
            Assert.Same(shuffle, Play.Top);
            Assert.Same(scene, Play.Scene);
        }
    }
}
