/*
 * Runs a short scene in which the party's wagon faces a fur trader; after TIME seconds' worth of
 * ticks it chooses which trade offer to show. CheckForWin counts counter down and, at zero, sets
 * SwitchTo to a message screen. That screen leads either to the supplies trade menu or, when
 * upgrades are allowed, possibly to a pistol or wagon-wheel upgrade offer. Upgrade prices in hides
 * are checked against FoodSupply.Amount. An affordable offer goes to a DecisionScreen whose accept
 * and decline paths build their follow-up scenes only when chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class FurTraderScene : ActionScene
    {
        public const string SUPPLIES_TRANSITION_MESSAGE = "The fur trader offered them supplies in exchange for animal hides.";
        /// <summary>
        /// In these messages '@' is replaced with the price in hides.
        /// </summary>
        public const string WEAPON_TRANSITION_MESSAGE = "The fur trader offered to trade them a newer, faster shooting pistol for @ animal hides.";
        public const string WEAPON_NOT_ENOUGH_TRANSITION_MESSAGE = "The fur trader offered to trade them a newer, faster shooting pistol for @ animal hides.\n Unfortunately they didn't have enough. ";
        public const string WEAPON_TRANSITION_MESSAGE_A = "They traded for the newer pistol.";
        public const string WEAPON_TRANSITION_MESSAGE_B = "They decided to save their animal hides.";
        public const string WHEELS_TRANSITION_MESSAGE = "The fur trader offered to trade them newer, faster wagon wheels for @ animal hides.";
        public const string WHEELS_NOT_ENOUGH_TRANSITION_MESSAGE = "The fur trader offered to trade them newer, faster wagon wheels for @ animal hides.\n Unfortunately they didn't have enough. ";
        public const string WHEELS_TRANSITION_MESSAGE_A = "They traded for the newer wagon wheels.";
        public const string WHEELS_TRANSITION_MESSAGE_B = "They decided to save their animal hides.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.";
        public const int TIME = 3;

        private int counter;
        private FurTraderPrices prices;
        /// <summary>
        /// Builds the backdrop for a given scene; it is also passed on to AcceptUpgradeScene.
        /// </summary>
        private Func<ActionScene, Backdrop> backdrop;
        /// <summary>
        /// Builds the scene that follows the trade; each call produces the follow-up for one path.
        /// </summary>
        private Func<Scene> next;

        /// <summary>
        /// When false, only the supplies trade is ever offered.
        /// </summary>
        private bool upgrades;

        public FurTraderScene(Game game, EmigrantParty emigrantParty, FurTraderPrices prices, bool upgrades, Func<ActionScene, Backdrop> backdrop, Func<Scene> next)
            : base(game, emigrantParty)
        {

            this.prices = prices;
            this.backdrop = backdrop;
            this.next = next;

            this.upgrades = upgrades;

            this.PlayerCharacter = new PeacefulWagon(this, Vector2.Zero);

            this.Backdrop = backdrop(this);
            
            // Places the wagon one third of the way across the play area at mid-height; the trader
            // below goes two thirds across.
            this.PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2f / 3f + PlayArea.Max.X * 1f / 3f, PlayArea.Center.Y));

            FurTrader f = new FurTrader(this, Vector2.Zero);
            f.MoveCenterTo(new Vector2(PlayArea.Min.X * 1f / 3f + PlayArea.Max.X * 2f / 3f, PlayArea.Center.Y));

            // The trader is added as a background object rather than as a character.
            this.BackgroundObjects.Add(f);

            // Countdown in ticks before the offer appears.
            this.counter = TIME * Game.TICKS_PER_SECOND;
        }


        public override void GameOver()
        {
            string text = this.EmigrantParty.FormatMessage(GAME_OVER_MESSAGE);
            this.SwitchTo = new MessageScreen(this.Game, text, new GameOverScreen(this.Game));
        }

        public override void CheckForWin()
        {
            // Decrements once per call and stops at 0.
            this.counter = Math.Max(this.counter - 1, 0);
            if (this.counter == 0)
            {
                // Without upgrades the supplies trade is certain; with upgrades it has a 1 in 2
                // chance, and the pistol and wheels offers have 1 in 4 each.
                if (!this.upgrades || this.Game.Random.Next(2) == 0)
                {
                    string text = this.EmigrantParty.FormatMessage(SUPPLIES_TRANSITION_MESSAGE);
                    // next() is called here, so the following scene is built before the trade menu
                    // is shown.
                    this.SwitchTo = new MessageScreen(this.Game, text, new TradeMenuScreen(this.Game, this.EmigrantParty, this, this.next(), 
                        this.prices.MeanHealthPrice, this.prices.HealthPriceNoise, this.prices.MeanWeaponPrice, this.prices.WeaponPriceNoise));
                }
                else
                {
                    if (this.Game.Random.Next(2) == 0)
                    {
                        // Price is the mean plus a uniform offset starting at -noise/2; for
                        // example, mean 20 and noise 10 give 15 to 24, and a noise of 0 gives
                        // exactly the mean.
                        int hides = this.prices.MeanWeaponUpgradePrice + this.Game.Random.Next(this.prices.WeaponUpgradeNoise) - this.prices.WeaponUpgradeNoise / 2;

                        // Hides are counted from FoodSupply.Amount, and the offer is only made
                        // when the party has at least the price.
                        if (this.EmigrantParty.FoodSupply.Amount >= hides)
                        {
                            string text = this.EmigrantParty.FormatMessage(WEAPON_TRANSITION_MESSAGE);
                            text = text.Replace("@", hides.ToString());

                            string acceptMessage = this.EmigrantParty.FormatMessage(WEAPON_TRANSITION_MESSAGE_A);
                            // Deferred so that the upgrade scene, given the price and true, is
                            // only built if the player accepts.
                            Func<Scene> acceptScene = () => { return new MessageScreen(this.Game, acceptMessage, new AcceptUpgradeScene(this.Game, this.EmigrantParty, hides, true, backdrop, next)); };

                                string rejectMessage = this.EmigrantParty.FormatMessage(WEAPON_TRANSITION_MESSAGE_B);
                            // Also deferred, so next() runs only if this choice is taken.
                            Func<Scene> rejectScene = () => { return new MessageScreen(this.Game, rejectMessage, this.next()); };

                            // funcs and messages pair up by index: option 0 accepts and option 1
                            // declines.
                            List<Func<Scene>> funcs = new List<Func<Scene>>();
                            funcs.Add(acceptScene);
                            funcs.Add(rejectScene);

                            List<string> messages = new List<string>();
                            messages.Add("Buy Pistol");
                            messages.Add("Don't");

                            DecisionScreen decision = new DecisionScreen(this.Game, this, messages, funcs);

                            // The offer text is shown first, then the decision screen.
                            this.SwitchTo = new MessageScreen(this.Game, text, decision);
                        }
                        else
                        {
                            string text = this.EmigrantParty.FormatMessage(WEAPON_NOT_ENOUGH_TRANSITION_MESSAGE);
                            text = text.Replace("@", hides.ToString());
                            // With too few hides the offer is only described, and the party moves
                            // on to next().
                            this.SwitchTo = new MessageScreen(this.Game, text, this.next());
                        }
                    }
                    else
                    {
                        // Same price formula as the pistol, using the wagon upgrade mean and
                        // noise.
                        int hides = this.prices.MeanWagonUpgradePrice + this.Game.Random.Next(this.prices.WagonUpgradeNoise) - this.prices.WagonUpgradeNoise / 2;

                        if (this.EmigrantParty.FoodSupply.Amount >= hides)
                        {
                            string text = this.EmigrantParty.FormatMessage(WHEELS_TRANSITION_MESSAGE);
                            text = text.Replace("@", hides.ToString());

                            string acceptMessage = this.EmigrantParty.FormatMessage(WHEELS_TRANSITION_MESSAGE_A);
                            // Passes false where the pistol path passes true.
                            Func<Scene> acceptScene = () => { return new MessageScreen(this.Game, acceptMessage, new AcceptUpgradeScene(this.Game, this.EmigrantParty, hides, false, backdrop, next)); };

                                string rejectMessage = this.EmigrantParty.FormatMessage(WHEELS_TRANSITION_MESSAGE_B);
                            Func<Scene> rejectScene = () => { return new MessageScreen(this.Game, rejectMessage, this.next()); };

                            List<Func<Scene>> funcs = new List<Func<Scene>>();
                            funcs.Add(acceptScene);
                            funcs.Add(rejectScene);

                            List<string> messages = new List<string>();
                            messages.Add("Buy Wheels");
                            messages.Add("Don't");

                            DecisionScreen decision = new DecisionScreen(this.Game, this, messages, funcs);

                            this.SwitchTo = new MessageScreen(this.Game, text, decision);
                        }
                        else
                        {
                            string text = this.EmigrantParty.FormatMessage(WHEELS_NOT_ENOUGH_TRANSITION_MESSAGE);
                            text = text.Replace("@", hides.ToString());
                            this.SwitchTo = new MessageScreen(this.Game, text, this.next());
                        }
                    }
                }
            }
        }
    }
}
