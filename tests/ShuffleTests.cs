/*
 * Drives Shuffle mode through its screens with the shared Play helper, checking three things: the
 * locked dialog, a run that goes from scene to scene until the party dies, and how the kept score
 * and the wagon unlock react to a new result. Each test first calls Play.Game.Reset(), because
 * Play.Game is one game shared by every test.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class ShuffleTests
    {
        [Fact]
        public void ShuffleIsLockedUntilTheStoryIsFinishedAndOkReturnsToTheMainMenu()
        {
            Play.Game.Reset();
            Play.Show(new MainMenuScreen(Play.Game));
            Scene menu = Play.Scene;
            // After Reset the mode is still locked, so button 2 (Shuffle) opens an explaining
            // dialog instead of the high-score screen.
            Play.Choose(2);
            Assert.IsType<ConfirmationDialogScreen>(Play.Scene);
            Play.Press(Keys.Enter);
            Assert.Same(menu, Play.Scene);
        }

        [Fact]
        public void UnlockedShufflePlaysSceneAfterSceneUntilThePartyDiesAndKeepsTheDaysAsHighScore()
        {
            Play.Game.Reset();
            Play.Game.SaveState.CRTEffect = Play.Game.SaveState.MotionBlur = false;
            Play.Game.SaveState.ShuffleUnlocked = true;
            Play.Show(new MainMenuScreen(Play.Game));
            Play.Choose(2);                 // Shuffle
            Assert.IsType<ShuffleHighScoreScreen>(Play.Scene);
            Play.Press(Keys.Enter);         // Let's Go!
            // Play.Top holds the ShuffleMode itself, while Play.Scene is whichever scene it is
            // running, so the later Same check shows the mode stays on top across scenes.
            ShuffleMode shuffle = Assert.IsType<ShuffleMode>(Play.Top);

            Assert.True(Play.Until(s => s is ActionScene, 600));
            Scene first = Play.Scene;
            // Setting SwitchTo is how a won scene asks to move on; the shuffle must ignore the
            // menu it names and start a different ActionScene.
            first.SwitchTo = new MainMenuScreen(Play.Game);   // the scene is won and would move on
            Assert.True(Play.Until(s => s is ActionScene && s != first, 600));
            Assert.Same(shuffle, Play.Top);

            // Damages every member until dead, which ends the run.
            foreach (PartyMember member in shuffle.EmigrantParty.PartyMembers)
                while (!member.Dead)
                    member.TakeDamage("{0} died.");
            Play.Reach<ShuffleNewHighScoreScreen>();
            // At least 2, because the party got through the first scene and into a second one.
            Assert.True(Play.Game.SaveState.ShuffleScore >= 2, "score " + Play.Game.SaveState.ShuffleScore);
            Play.Reach<ShuffleHighScoreScreen>();

            // Right moves the choice from Let's Go! to No More.
            Play.Press(Keys.Right);
            Play.Press(Keys.Enter);         // No More
            Assert.IsType<MainMenuScreen>(Play.Scene);
        }

        [Fact]
        public void OnlyAHigherScoreIsKeptAndFiftyDaysUnlockTheRandomWagon()
        {
            Play.Game.Reset();
            Play.Game.SaveState.CRTEffect = Play.Game.SaveState.MotionBlur = false;
            Play.Game.SaveState.ShuffleScore = 5;
            // 3 is below the stored 5, so the stored score is kept.
            Play.Show(new ShuffleNewHighScoreScreen(Play.Game, 3));
            Assert.Equal(5, Play.Game.SaveState.ShuffleScore);

            // 50 beats 5 and is the count the test name ties to the random wagon, so the unlock
            // screen comes before the high scores.
            Play.Show(new ShuffleNewHighScoreScreen(Play.Game, 50));
            Assert.Equal(50, Play.Game.SaveState.ShuffleScore);
            Play.Reach<WagonUnlockScreen>();
            Play.Reach<ShuffleHighScoreScreen>();
            Assert.Contains(new RandomWagonType(Play.Game).Name, Play.Game.SaveState.UnlockedWagons);
        }
    }
}
