/*
 * Sets up a recovery stretch on the mountain pass with the wagon scrolling left. SwitchScenes
 * advances the calendar and builds a fur trader price table from fixed mean and noise constants.
 * It then hands off through a MessageScreen to FurTraderScene. The trader receives a factory for a
 * mountain pass backdrop and a factory for the scene after it, OnFootMountainPassTransitionScene.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Continue after 'hunting' or 'spitting'.
    /// Goes to fur trading.
    /// Winning goes to scene follow fur trader.
    /// </summary>
    public class RecoveryMountainPassScene
        : RecoveryScene
    {
        public const string TRANSITION_MESSAGE = "They came across a fur trader.";

        /// <summary>
        /// Each MEAN_* price is paired with a *_NOISE value, and both are copied into
        /// FurTraderPrices in SwitchScenes.
        /// </summary>
        public const int MEAN_HEALTH_PRICE = 50;

        public const int HEALTH_NOISE = 21;

        public const int MEAN_WEAPON_PRICE = 50;

        public const int WEAPON_NOISE = 21;

        /// <summary>
        /// Weapon and wagon upgrades share a higher mean of 100 and a noise of 25.
        /// </summary>
        public const int MEAN_WEAPON_UPGRADE_PRICE = 100;

        public const int WEAPON_UPGRADE_NOISE = 25;

        public const int MEAN_WAGON_UPGRADE_PRICE = 100;

        public const int WAGON_UPGRADE_NOISE = 25;

        public RecoveryMountainPassScene(Game game, EmigrantParty emigrantParty)
            : base(game, emigrantParty)
        {
            // Uses the same backdrop type that the fur trader receives later through its factory.
            this.Backdrop = new MountainPassBackdrop(this);

            // Initial player character position (in middle of screen).
            this.PlayerCharacter.MoveCenterTo(new Vector2(
                (this.PlayArea.Min.X * 2f / 3f) + (this.PlayArea.Max.X * 1 / 3f),
                (this.PlayArea.Min.Y * 1 / 2f) + (this.PlayArea.Max.Y * 1 / 2f)));

            this.ScrollingVelocity = new Vector2(-1f, 0f);
        }

        public override void SwitchScenes()
        {
            // Random.Next(MAX_DAYS) + 1 skips 1 to 10 days.
            this.EmigrantParty.Day += this.Game.Random.Next(MAX_DAYS) + 1; // 1-10 days have passed.
            // The day line and a space come first, and the formatted trader message is appended
            // after them.
            string message = "Day " + this.EmigrantParty.Day + "\n ";

            message += this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

            // Starts from a zeroed value. Each of the eight fields is then filled from the
            // constants above.
            FurTraderPrices prices = default(FurTraderPrices);
            prices.MeanWeaponPrice = MEAN_WEAPON_PRICE;
            prices.WeaponPriceNoise = WEAPON_NOISE;
            prices.MeanHealthPrice = MEAN_HEALTH_PRICE;
            prices.HealthPriceNoise = HEALTH_NOISE;
            prices.MeanWeaponUpgradePrice = MEAN_WEAPON_UPGRADE_PRICE;
            prices.WeaponUpgradeNoise = WEAPON_UPGRADE_NOISE;
            prices.MeanWagonUpgradePrice = MEAN_WAGON_UPGRADE_PRICE;
            prices.WagonUpgradeNoise = WAGON_UPGRADE_NOISE;

            // The backdrop lambda builds a backdrop for whichever scene it is given. The second
            // lambda builds the following scene only when it is invoked, not when the trader is
            // created.
            this.SwitchTo = new MessageScreen(
                this.Game, 
                message, 
                new FurTraderScene(
                    this.Game, 
                    this.EmigrantParty, 
                    prices, 
                    true, 
                    s => new MountainPassBackdrop(s), 
                    () => { return new OnFootMountainPassTransitionScene(this.Game, this.EmigrantParty); }));
        }
    }
}
