/*
 * Plays survival modes from their menus through the player's death, the new-high-score screen and
 * the high-score screen, checking SaveState.SurvivalScores along the way. Fresh resets the shared
 * game and turns the CRT effect and motion blur off. Kill ends a scene by colliding the player
 * with a wolf. Other tests set up the scores directly and show SurvivalNewHighScoreScreen, to
 * check what replaces a best time and what unlocks the golden wagon.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class SurvivalTests
    {
        /// <summary>
        /// Times are kept in ticks, so three minutes is 180 × TICKS_PER_SECOND.
        /// </summary>
        private const int THREE_MINUTES = 180 * Game.TICKS_PER_SECOND;

        private static void Fresh()
        {
            Play.Game.Reset();
            Play.Game.SaveState.CRTEffect = Play.Game.SaveState.MotionBlur = false;
        }

        /// <summary>
        /// Hits the player with a wolf, as the scene's collisions do, until the player is gone.
        /// </summary>
        private static void Kill(ActionScene scene)
        {
            EnemyCharacter wolf = new Wolf(scene, Vector2.Zero);
            // Up to 1000 hits, stopping as soon as the player is marked for removal.
            for (int i = 0; i < 1000 && !scene.PlayerCharacter.Remove; i++)
                scene.PlayerCharacter.CollideWithCharacter(wolf);
        }

        [Fact]
        public void AnUnlockedModeRunsFromTheMainMenuUntilThePlayerDiesAndKeepsTheTimeAsItsBest()
        {
            Fresh();
            Play.Game.SaveState.UnlockedSurvival.Add("Pain on the Plain");
            Play.Show(new MainMenuScreen(Play.Game));
            // Button 1 on the main menu is Survival; on the survival menu, button 1 is Pain on the
            // Plain.
            Play.Choose(1);                 // Survival
            Assert.IsType<SurvivalMenuScreen>(Play.Scene);
            Play.Choose(1);                 // Pain on the Plain
            Assert.IsType<SurvivalHighScoreScreen>(Play.Scene);
            Play.Press(Keys.Enter);         // Let's Go!
            PlainsSurvivalScene scene = Assert.IsType<PlainsSurvivalScene>(Play.Scene);

            // The predicate is never true, so Until runs all 60 of its steps, which is why the
            // kept time is at least 60.
            Play.Until(s => false, 60);
            Kill(scene);
            Play.Reach<SurvivalNewHighScoreScreen>();
            Play.Reach<SurvivalHighScoreScreen>();
            // Only this mode has been played, so there is exactly one score.
            SurvivalScore best = Assert.Single(Play.Game.SaveState.SurvivalScores);
            Assert.Equal("Pain on the Plain", best.ModeTitle);
            Assert.True(best.Time >= 60, "time " + best.Time);

            Play.Press(Keys.Enter);         // Again!
            Assert.IsType<PlainsSurvivalScene>(Play.Scene);
            // Again! builds a new scene rather than reusing the dead one.
            Assert.NotSame(scene, Play.Scene);
        }

        [Fact]
        public void EveryOtherModeTheStoryUnlocksStartsItsOwnSceneAndKeepsItsTimeUnderThatName()
        {
            Fresh();
            string[] modes = { "Hard to Bear", "Just Deserts", "Fighting Fish", "Howlin Good Time" };
            // Survival menu buttons for these modes in order; button 1, Pain on the Plain, is
            // covered by the test above.
            int[] buttons = { 0, 2, 3, 4 };
            Type[] scenes = { typeof(ForestSurvivalScene), typeof(DesertSurvivalScene), typeof(UnderwaterSurvivalScene), typeof(MountainPassSurvivalScene) };
            Play.Game.SaveState.UnlockedSurvival.AddRange(modes);

            for (int i = 0; i < modes.Length; i++)
            {
                Play.Show(new SurvivalMenuScreen(Play.Game));
                Play.Choose(buttons[i]);
                Play.Press(Keys.Enter);
                Assert.IsType(scenes[i], Play.Scene);
                Kill((ActionScene)Play.Scene);
                Play.Reach<SurvivalNewHighScoreScreen>(2000);
                Assert.Contains(Play.Game.SaveState.SurvivalScores, s => s.ModeTitle == modes[i]);
            }
            // One score per mode: no duplicates, and none from another mode.
            Assert.Equal(modes.Length, Play.Game.SaveState.SurvivalScores.Count);
        }

        [Fact]
        public void LockedModesOnlyExplainThemselvesAndOkOrEscLeadBack()
        {
            Play.Game.Reset();
            Play.Show(new SurvivalMenuScreen(Play.Game));
            Scene menu = Play.Scene;
            // After Reset every mode is locked, so each choice only opens a dialog, and OK returns
            // to the same menu instance.
            for (int i = 0; i < SurvivalMenuScreen.NUM_MODES; i++)
            {
                Play.Choose(i == 0 ? 0 : 1);
                Assert.IsType<ConfirmationDialogScreen>(Play.Scene);
                Play.Press(Keys.Enter);
                Assert.Same(menu, Play.Scene);
            }
            // Escape leaves the survival menu for the main menu.
            Play.Press(Keys.Escape);
            Assert.IsType<MainMenuScreen>(Play.Scene);
        }

        [Fact]
        public void OnlyALongerTimeReplacesTheBestOfItsOwnMode()
        {
            Play.Game.Reset();
            List<SurvivalScore> scores = Play.Game.SaveState.SurvivalScores;
            scores.Add(new SurvivalScore("Hard to Bear", 9000));
            scores.Add(new SurvivalScore("Pain on the Plain", 500));

            // 400 is shorter than the kept 500, so nothing changes.
            Play.Show(new SurvivalNewHighScoreScreen(Play.Game, "Pain on the Plain", new PlainsSurvivalScene(Play.Game), 400));
            Assert.Equal(500, scores[1].Time);
            Play.Show(new SurvivalNewHighScoreScreen(Play.Game, "Pain on the Plain", new PlainsSurvivalScene(Play.Game), 600));
            // 600 replaces the existing entry in place instead of adding one, and the other mode's
            // 9000 stays as it was.
            Assert.Equal(2, scores.Count);
            Assert.Equal(9000, scores[0].Time);
            Assert.Equal(600, scores[1].Time);
        }

        [Fact]
        public void SurvivingThreeMinutesInAllFiveModesUnlocksTheGoldenWagon()
        {
            Fresh();
            // Four of the five modes at exactly three minutes. The screen below adds the fifth at
            // the same time, so reaching exactly three minutes counts.
            foreach (string mode in new[] { "Hard to Bear", "Pain on the Plain", "Just Deserts", "Fighting Fish" })
                Play.Game.SaveState.SurvivalScores.Add(new SurvivalScore(mode, THREE_MINUTES));

            Play.Show(new SurvivalNewHighScoreScreen(Play.Game, "Howlin Good Time", new MountainPassSurvivalScene(Play.Game), THREE_MINUTES));
            Play.Reach<WagonUnlockScreen>();
            Play.Reach<SurvivalHighScoreScreen>();
            Assert.Contains(new GoldenWagonType(Play.Game).Name, Play.Game.SaveState.UnlockedWagons);
        }
    }
}
