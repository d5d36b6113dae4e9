/*
 * xUnit tests that drive the shared Play.Game through the Play helper: each builds or shows a
 * scene, adds objects or presses keys, advances the game a bounded number of steps, and then
 * asserts on the scene's lists, the save state or the current screen. Tests that show whole
 * screens call Reset first so that state left by earlier tests does not affect them.
 */
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class SlipTests
    {
        [Fact]
        public void ALavaBombThatHitsNothingExplodesAtItsLandingHeight()
        {
            IntroForestScene scene = ActionTests.Forest(EmigrantParty.Random(Play.Game));
            LavaBomb bomb = new LavaBomb(scene, Vector2.Zero);
            // Falls diagonally down and right, well clear of the wagon on the left third.
            bomb.MoveTo(new Vector2(scene.PlayArea.Center.X, scene.PlayArea.Min.Y - bomb.Bounds.Height));
            scene.EnemyBullets.Add(bomb);

            // The step limit is the play area height plus two; the message explains the failure if
            // bomb.Remove never becomes true within it.
            Assert.True(Play.Until(s => bomb.Remove, (int)scene.PlayArea.Height + 2), "the bomb never landed");
            // The bomb's bottom edge must lie inside the play area, with one unit of slack below
            // Max.Y.
            Assert.InRange(bomb.Bounds.Max.Y, scene.PlayArea.Min.Y, scene.PlayArea.Max.Y + 1);
            Assert.Contains(scene.BackgroundObjects, o => o is Explosion);
            // Every party member still has INITIAL_HEALTH, so the explosion hurt nobody.
            Assert.All(scene.EmigrantParty.PartyMembers, m => Assert.Equal(PartyMember.INITIAL_HEALTH, m.Health));
        }

        [Fact]
        public void ALavaBombOverTwoEnemiesExplodesOnce()
        {
            IntroForestScene scene = ActionTests.Forest(EmigrantParty.Random(Play.Game));
            LavaBomb bomb = new LavaBomb(scene, Vector2.Zero);
            bomb.MoveCenterTo(scene.PlayArea.Center);
            scene.EnemyBullets.Add(bomb);
            for (int i = 0; i < 2; i++)
            {
                Buffalo buffalo = new Buffalo(scene, Vector2.Zero);
                // The bomb and both buffalo share one centre, so the bomb overlaps both enemies at
                // once.
                buffalo.MoveCenterTo(scene.PlayArea.Center);
                scene.EnemyCharacters.Add(buffalo);
            }

            Play.Step();
            Assert.True(bomb.Remove);
            // The count must equal NUM_EXPLOSIONS, not twice that, so the second overlapping enemy
            // adds no explosions.
            Assert.Equal(LavaBomb.NUM_EXPLOSIONS, scene.BackgroundObjects.OfType<Explosion>().Count());
        }

        [Fact]
        public void TheTradersPistolPriceVariesByTheWeaponUpgradeNoise()
        {
            Game game = Play.Game;
            EmigrantParty party = EmigrantParty.Random(game);
            // With WeaponUpgradeNoise at 0, the only accepted pistol price is the mean of 20.
            FurTraderPrices prices = new FurTraderPrices
            {
                MeanWeaponUpgradePrice = 20, WeaponUpgradeNoise = 0, MeanWagonUpgradePrice = 20, WagonUpgradeNoise = 1000,
            };
            // Half the offers are supplies and a quarter wheels, so a few meetings bring the pistol.
            for (int meeting = 0; meeting < 30; meeting++)
            {
                Play.Show(new FurTraderScene(game, party, prices, true, s => new PlainsBackdrop(s), () => new GoodDayPlainsScene(game, party)));
                MessageScreen offer = Play.Reach<MessageScreen>(FurTraderScene.TIME * Game.TICKS_PER_SECOND + 2);
                // Reads the private textBox field by reflection, so renaming that field breaks
                // this test.
                TextBox text = (TextBox)typeof(MessageScreen).GetField("textBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(offer);
                if (text.Message.Contains("pistol"))
                {
                    Assert.Contains("pistol for 20 animal hides", text.Message);
                    // The test passes on the first pistol offer and fails only if none of the 30
                    // meetings brings one.
                    return;
                }
            }
            Assert.Fail("the trader never offered the pistol");
        }

        [Fact]
        public void DarkScenePhaseBLastsPhaseBTimeAfterItsMessage()
        {
            Play.Game.Reset();
            EmigrantParty party = EmigrantParty.Random(Play.Game);
            DarkCaveScene dark = new DarkCaveScene(Play.Game, party, party.PartyMembers[0]);
            Play.Show(dark);
            // Phase A ends with a MessageScreen; the test then allows up to 600 steps for the dark
            // scene to return.
            Play.Reach<MessageScreen>(DarkScene.PHASE_A_TIME * Game.TICKS_PER_SECOND + 2);
            Assert.True(Play.Until(s => s == dark, 600), "the dark scene never came back after its message");

            int ticks = 0;
            // The step cap keeps the loop finite if the scene never leaves.
            while (Play.Scene == dark && ticks < DarkScene.PHASE_A_TIME * Game.TICKS_PER_SECOND + 10)
            {
                Play.Step();
                ticks++;
            }

            // The counted steps must equal PHASE_B_TIME in seconds times TICKS_PER_SECOND.
            Assert.Equal(DarkScene.PHASE_B_TIME * Game.TICKS_PER_SECOND, ticks);
            Assert.IsType<MessageScreen>(Play.Scene);
        }

        [Fact]
        public void AnArrowKeyPressedForShootBindsShootAloneAndLeavesTheCursorThere()
        {
            Play.Game.Reset();
            Play.Show(new ShootingRemappingScreen(Play.Game, new MainMenuScreen(Play.Game)));

            // Enter starts editing Shoot, and Down is the key pressed to bind it.
            Play.Press(Keys.Enter);
            Play.Press(Keys.Down);
            // From Shoot, six steps down is "Done Editing" only if the cursor stayed on Shoot.
            Play.Choose(6);

            SaveState save = Play.Game.SaveState;
            // Only Shoot takes Down; ShootUp and ShootDown must keep their defaults.
            Assert.Equal(Keys.Down, save.ShootKey);
            Assert.Equal(SaveState.DEFAULT_SHOOT_UP_KEY, save.ShootUpKey);
            Assert.Equal(SaveState.DEFAULT_SHOOT_DOWN_KEY, save.ShootDownKey);
            Assert.IsType<ConfirmationDialogScreen>(Play.Scene);
        }

        [Fact]
        public void ABanditOnHorseKilledByARocketBreaksIntoChunks()
        {
            IntroForestScene scene = ActionTests.Forest(EmigrantParty.Random(Play.Game));
            scene.EmigrantParty.Weapon = new RocketLauncher(Play.Game);
            BanditOnHorse bandit = new BanditOnHorse(scene, Vector2.Zero, new Pistol(Play.Game));
            // Places the bandit 24 units in front of the party's gun.
            bandit.MoveCenterTo(ActionTests.InFrontOfTheGun(scene, 24));
            scene.EnemyCharacters.Add(bandit);

            // Keys.Space is passed to Until as the key input for the steps.
            Assert.True(Play.Until(s => bandit.Remove, 30, Keys.Space), "the rocket never hit the bandit");
            Assert.Equal(BanditOnHorse.EXPLOSION_CHUNKS,
                scene.BackgroundObjects.OfType<CorpseChunk>().Count(c => c.Sprite == bandit.Sprite));
        }
    }
}
