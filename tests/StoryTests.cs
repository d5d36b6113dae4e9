/*
 * Plays the menus and scene changes of the game end to end by pressing keys through Play, then
 * checks which scene is showing and what was written to SaveState. The tests share one Play.Game,
 * so each resets it first. Ram and ForestWithFrailParty set up a party that one hit can kill, for
 * the death tests.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class StoryTests
    {
        [Fact]
        public void StartAdventureEditsEachMemberTakesAnUnlockedWagonAndDrivesIntoTheForest()
        {
            // Starts from a stored party, so every edit below has a known result.
            Play.Game.Reset();
            SaveState save = Play.Game.SaveState;
            // The three lists are parallel, with one entry per member at the same index.
            save.DefaultNames.AddRange(new[] { "Abe", "Bea", "Cal" });
            save.DefaultMale.AddRange(new[] { true, false, true });
            save.DefaultFaces.AddRange(new[] { 0, 19, 5 });
            // Unlocking the fantasy wagon is what lets it be chosen on the wagon screen later on.
            save.UnlockedWagons.Add(FantasyWagonType.NAME);
            Play.Show(new MainMenuScreen(Play.Game));

            Play.Press(Keys.Enter);
            // Starting shows a message first; Reach then waits for the party preview to appear.
            Assert.IsType<MessageScreen>(Play.Scene);
            Play.Reach<PartyPreviewScreen>();
            // Left of OK wraps round to Edit.
            Play.Press(Keys.Left);
            Play.Press(Keys.Enter);
            for (int i = 0; i < 3; i++)
            {
                Assert.IsType<NameEditingScreen>(Play.Scene);
                // Per member: last letter typed over, gender swapped, the next face along.
                Play.Press(Keys.Back);
                Play.Press(Keys.Z);
                Play.Press(Keys.Enter);
                Assert.IsType<GenderEditingScreen>(Play.Scene);
                Play.Press(Keys.Right);
                Play.Press(Keys.Enter);
                Assert.IsType<FaceEditingScreen>(Play.Scene);
                Play.Press(Keys.Right);
                Play.Press(Keys.Enter);
            }
            Assert.IsType<PartyPreviewScreen>(Play.Scene);
            Play.Press(Keys.Enter);

            Play.Reach<WagonTypeEditingScreen>();
            // Each name loses its last letter to a typed Z, so "Abe" becomes "Abz".
            Assert.Equal(new List<string> { "Abz", "Bez", "Caz" }, save.DefaultNames);
            // Each gender flag is inverted by the single Right press.
            Assert.Equal(new List<bool> { false, true, false }, save.DefaultMale);
            // The edits are already saved to SaveState by the time the wagon screen appears.
            Assert.Equal(new List<int> { 17, 4, 22 }, save.DefaultFaces);

            // Two right is the locked invisible wagon, one back the unlocked fantasy one.
            Play.Press(Keys.Right);
            Play.Press(Keys.Right);
            Play.Press(Keys.Enter);
            // Enter on a locked wagon leaves the wagon screen in place.
            Assert.IsType<WagonTypeEditingScreen>(Play.Scene);
            Play.Press(Keys.Left);
            Play.Press(Keys.Enter);
            Play.Reach<WagonControlsScreen>();
            Play.Press(Keys.Enter);
            // Confirming the controls screen sets WagonControlsShown, the flag that the skip test
            // below depends on.
            Assert.True(save.WagonControlsShown);

            // The forest has to appear within 10 ticks of leaving the controls screen.
            IntroForestScene forest = Play.Reach<IntroForestScene>(10);
            EmigrantParty party = forest.EmigrantParty;
            Assert.Equal(save.DefaultNames, party.PartyMembers.ConvertAll(m => m.Name));
            Assert.IsType<FantasyWagonType>(party.WagonType);
            // The party comes out with a MagicWand once the fantasy wagon has been chosen.
            Assert.IsType<MagicWand>(party.Weapon);

            // Lasting LENGTH seconds wins the forest; the disease scene after it may hand over at once.
            Assert.True(Play.Until(s => s is ActionScene && s != forest, 1000), "the forest was never won");
            // Either of the two scenes that follow the forest is accepted.
            Assert.Contains(Play.Scene.GetType(), new[] { typeof(DiseaseForestScene), typeof(HuntingForestScene) });
            // The same party object is carried into the next scene, not a copy of it.
            Assert.Same(party, ((ActionScene)Play.Scene).EmigrantParty);
        }

        [Fact]
        public void RandomOnThePartyPreviewForgetsTheStoredParty()
        {
            Play.Game.Reset();
            Play.Game.SaveState.DefaultNames.Add("Abe");
            Play.Show(new PartyPreviewScreen(Play.Game, EmigrantParty.Random(Play.Game), false));

            Play.Press(Keys.Right);
            // Right then Enter picks Random; after the Left and Enter that follow, a message must
            // open and the stored names must be gone.
            Play.Press(Keys.Enter);
            Play.Press(Keys.Left);
            Play.Press(Keys.Enter);

            Assert.IsType<MessageScreen>(Play.Scene);
            Assert.Empty(Play.Game.SaveState.DefaultNames);
        }

        [Fact]
        public void WagonControlsAreSkippedOnceShown()
        {
            Play.Game.Reset();
            Play.Game.SaveState.WagonControlsShown = true;
            // The next scene is only built here, never shown, so seeing it proves the controls
            // screen passed control straight to it.
            IntroForestScene next = new IntroForestScene(Play.Game, EmigrantParty.Random(Play.Game));

            Play.Show(new WagonControlsScreen(Play.Game, next));

            Assert.Same(next, Play.Scene);
        }

        [Fact]
        public void AMemberDeathShowsAMessageThenTheSceneGoesOnWithoutThem()
        {
            // At health 1, the first hit kills whichever member it strikes.
            IntroForestScene scene = ForestWithFrailParty(EmigrantParty.Random(Play.Game));

            Ram(scene);

            Assert.IsType<MessageScreen>(Play.Scene);
            // Only the member that was hit dies, so the random party is left with two members.
            Assert.Equal(2, scene.EmigrantParty.PartyMembers.Count);
            // After the message, play returns to the same forest instance and the wagon stays in
            // place.
            Assert.Same(scene, Play.Reach<IntroForestScene>());
            Assert.False(scene.PlayerCharacter.Remove);
        }

        [Fact]
        public void TheDeathOfTheWholePartyEndsInGameOverThenTheMainMenu()
        {
            // A party of one turns a single death into the death of the whole party.
            IntroForestScene scene = ForestWithFrailParty(EmigrantParty.RandomSingleton(Play.Game));

            Ram(scene);

            Assert.True(scene.PlayerCharacter.Remove);
            Play.Reach<GameOverScreen>(1000);
            // The game-over screen lasts TIME seconds, converted to ticks, plus a five-tick
            // margin.
            Play.Reach<MainMenuScreen>(GameOverScreen.TIME * Game.TICKS_PER_SECOND + 5);
        }

        private static IntroForestScene ForestWithFrailParty(EmigrantParty party)
        {
            // The reset happens after the caller has already made the party, so the party is built
            // before the game is reset.
            Play.Game.Reset();
            foreach (PartyMember member in party.PartyMembers)
                member.Health = 1;
            IntroForestScene scene = new IntroForestScene(Play.Game, party);
            Play.Show(scene);
            return scene;
        }

        /// <summary>
        /// Drops a buffalo onto the driver of the wagon and lets the game take the hit.
        /// </summary>
        private static void Ram(IntroForestScene scene)
        {
            // The cast requires the player character to be a Vehicle.
            Vehicle wagon = (Vehicle)scene.PlayerCharacter;
            Buffalo buffalo = new Buffalo(scene, Vector2.Zero);
            // EmigrantPosition is used as an offset from the wagon's top-left corner, which puts
            // the buffalo's centre on the driver.
            buffalo.MoveCenterTo(wagon.Bounds.Min + wagon.EmigrantPosition);
            scene.EnemyCharacters.Add(buffalo);
            // Two steps give the hit and its results time to happen before the caller makes its
            // assertions.
            Play.Step();
            Play.Step();
        }
    }
}
