/*
 * Drives the forest action scene on the shared test game by placing a buffalo or powerups around
 * the player's wagon and holding keys tick by tick until a condition holds. It then checks the
 * party's health, food supply, weapon and ammo. Forest resets the game and shows a new scene for a
 * given party. InFrontOfTheGun and DropOnWagon place objects relative to the wagon's bounds.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace WagonAdventure.Tests
{
    public class ActionTests
    {
        [Fact]
        public void ShootingKillsABuffaloWhoseCarcassFeedsTheParty()
        {
            IntroForestScene scene = Forest(EmigrantParty.Random(Play.Game));
            EmigrantParty party = scene.EmigrantParty;
            Buffalo buffalo = new Buffalo(scene, Vector2.Zero);
            buffalo.MoveCenterTo(InFrontOfTheGun(scene, 24));
            scene.EnemyCharacters.Add(buffalo);

            // Holding Space for up to 30 ticks fires at the buffalo 24 units ahead of the gun. The
            // health check that follows expects every member still at INITIAL_HEALTH.
            Assert.True(Play.Until(s => buffalo.Remove, 30, Keys.Space), "the buffalo was never shot");
            Assert.All(party.PartyMembers, m => Assert.Equal(PartyMember.INITIAL_HEALTH, m.Health));
            AnimalCorpse carcass = Assert.Single(scene.Powerups.OfType<AnimalCorpse>());

            // Holding D moves the wagon right onto the carcass, which is removed once it is taken.
            Assert.True(Play.Until(s => carcass.Remove, 60, Keys.D), "the wagon never reached the carcass");
            Assert.Equal(buffalo.FoodAmount, party.FoodSupply.Amount);
        }

        [Fact]
        public void PowerupsArmAndHealThePartyAndAnEmptyWeaponFallsBackToTheWagons()
        {
            EmigrantParty party = EmigrantParty.Random(Play.Game);
            // Member 1 starts low so that the heal shows: after one HealthPowerup the assertion
            // below expects 2 raised to 3, with the others at 4.
            party.PartyMembers[1].Health = 2;
            IntroForestScene scene = Forest(party);

            RiflePowerup first = DropOnWagon(new RiflePowerup(scene, Vector2.Zero));
            DropOnWagon(new RiflePowerup(scene, Vector2.Zero));
            DropOnWagon(new HealthPowerup(scene, Vector2.Zero));
            // One tick collects all three dropped powerups. The party keeps the first rifle's
            // Weapon object, and the ammo assertion expects both rifles' rounds, 2 * Rifle.AMMO.
            Play.Step();
            Assert.Empty(scene.Powerups);
            Assert.Same(first.Weapon, party.Weapon);
            Assert.Equal(2 * Rifle.AMMO, party.Weapon.Ammo);
            Assert.Equal(new[] { 4, 3, 4 }, party.PartyMembers.Select(m => m.Health));

            DropOnWagon(new HealthPowerup(scene, Vector2.Zero));
            DropOnWagon(new HealthPowerup(scene, Vector2.Zero));
            Play.Step();
            Assert.All(party.PartyMembers, m => Assert.Equal(PartyMember.MAX_HEALTH, m.Health));

            // With one round left, Space is held for up to 10 ticks until the party's weapon is
            // the wagon type's own; exactly one player bullet is then expected in the scene.
            party.Weapon.Ammo = 1;
            Assert.True(Play.Until(s => party.Weapon == party.WagonType.Weapon, 10, Keys.Space));
            Assert.Single(scene.PlayerBullets);
        }

        /// <summary>
        /// Play.Show switches to the scene and runs one tick, so the scene is already the game's
        /// current one when it is returned.
        /// </summary>
        internal static IntroForestScene Forest(EmigrantParty party)
        {
            Play.Game.Reset();
            IntroForestScene scene = new IntroForestScene(Play.Game, party);
            Play.Show(scene);
            return scene;
        }

        /// <summary>
        /// A point on the line the wagon's gun fires along, that far beyond the wagon's front.
        /// </summary>
        internal static Vector2 InFrontOfTheGun(ActionScene scene, float distance)
        {
            Vehicle wagon = (Vehicle)scene.PlayerCharacter;
            // The height is the wagon's top, plus the seated emigrant's offset, plus the gun's
            // offset within the emigrant; for example 100 + 10 + 5 gives 115. The x lies past the
            // wagon's right edge.
            float y = wagon.Bounds.Min.Y + wagon.EmigrantPosition.Y + SittingEmigrantRenderer.GUN_POSITION.Y;
            return new Vector2(wagon.Bounds.Max.X + distance, y);
        }

        private static T DropOnWagon<T>(T powerup) where T : Powerup
        {
            // Centring the powerup on the player's bounds makes it overlap the wagon before the
            // next Step; the generic return lets a caller keep the concrete type, as the
            // RiflePowerup's Weapon is read later.
            powerup.MoveCenterTo(powerup.Scene.PlayerCharacter.Bounds.Center);
            powerup.Scene.Powerups.Add(powerup);
            return powerup;
        }
    }
}
