/*
 * A plains recovery scene that places and scrolls the wagon like the other recovery scenes. When
 * it ends, a coin flip chooses the next step. One side adds days and queues a fur-trader visit
 * priced from this scene's means and noise values. The other side goes straight to the disaster
 * transition.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class RecoveryPlainsScene : RecoveryScene
    {
        /// <summary>
        /// Each MEAN value is paired with a matching NOISE value and copied into the trader's price
        /// set.
        /// </summary>
        public const int           MEAN_HEALTH_PRICE = 25;
        public const int           HEALTH_NOISE = 11;
        public const int           MEAN_WEAPON_PRICE = 25;
        public const int           WEAPON_NOISE = 11;
        public const int           MEAN_WEAPON_UPGRADE_PRICE = 50;
        public const int           WEAPON_UPGRADE_NOISE = 11;
        public const int           MEAN_WAGON_UPGRADE_PRICE = 50;
        public const int           WAGON_UPGRADE_NOISE = 11;
        public const string        TRANSITION_MESSAGE = "They came across a fur trader.";

        public RecoveryPlainsScene(Game game, EmigrantParty emigrantParty) : base (game, emigrantParty)
        {
            Backdrop = new PlainsBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3, PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));

            // Setup the scroll speed
            ScrollingVelocity = new Vector2(-1, 0);
        }

        public override void SwitchScenes()
        {
            // Next(2) gives 0 or 1, so the trader visit happens half the time.
            if (this.Game.Random.Next(2) == 0)
            {
                // Trading post.
                this.EmigrantParty.Day += this.Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + this.EmigrantParty.Day + "\n ";
                message += this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                FurTraderPrices prices = new FurTraderPrices();
                prices.MeanWeaponPrice = MEAN_WEAPON_PRICE;
                prices.WeaponPriceNoise = WEAPON_NOISE;
                prices.MeanHealthPrice = MEAN_HEALTH_PRICE;
                prices.HealthPriceNoise = HEALTH_NOISE;
                prices.MeanWeaponUpgradePrice = MEAN_WEAPON_UPGRADE_PRICE;
                prices.WeaponUpgradeNoise = WEAPON_UPGRADE_NOISE;
                prices.MeanWagonUpgradePrice = MEAN_WAGON_UPGRADE_PRICE;
                prices.WagonUpgradeNoise = WAGON_UPGRADE_NOISE;
                // The last two arguments are factories, so the backdrop and the disaster
                // transition are built only when the trader scene asks for them.
                SwitchTo = new MessageScreen(this.Game, message, new FurTraderScene(this.Game, this.EmigrantParty, prices, false, (s) => new PlainsBackdrop(s), () => new DisasterPlainsTransitionScene(this.Game, this.EmigrantParty)));
            }
            else
            {
                // This branch skips the trader and adds no days.
                SwitchTo = new DisasterPlainsTransitionScene(this.Game, this.EmigrantParty);
            }
        }
    }
}
