/*
 * Runs a short desert wagon stage that ends after LENGTH seconds' worth of ticks and then picks
 * one of three random follow-ups. The constructor sets the desert backdrop, places the player and
 * starts the countdown. When the countdown reaches zero, CheckForWin may introduce a new traveler
 * (only if the party has room), may open a fur trader whose prices come from the constants here,
 * or may go straight to AfterBarterDesertTransitionScene. Both encounter branches first advance
 * EmigrantParty.Day and begin their message with the new day.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class IntroDesertScene : WagonScene
    {
        /// <summary>
        /// Each mean and noise pair is copied into FurTraderPrices; how the noise spreads a price
        /// around its mean is up to the fur trader scene.
        /// </summary>
        public const int MEAN_HEALTH_PRICE = 35;
        public const int HEALTH_NOISE = 16;

        public const int MEAN_WEAPON_PRICE = 35;
        public const int WEAPON_NOISE = 16;

        public const int MEAN_WEAPON_UPGRADE_PRICE = 60;
        public const int WEAPON_UPGRADE_NOISE = 16;

        public const int MEAN_WAGON_UPGRADE_PRICE = 60;
        public const int WAGON_UPGRADE_NOISE = 16;

        /// <summary>
        /// Length in seconds; the constructor multiplies it by Game.TICKS_PER_SECOND to get the
        /// countdown.
        /// </summary>
        public const int LENGTH = 3;

        public const string GAME_OVER_MESSAGE =
            "The party's journey ended there with their wagon baking in the hot desert sun.";

        /// <summary>
        /// The '*' is filled with the newcomer's name by the new member's own FormatMessage, not
        /// the party's.
        /// </summary>
        public const string TRANSITION_MESSAGE_A =
            "They came across an experienced traveler named *.";

        public const string TRANSITION_MESSAGE_B = "They came across a fur trader.";

        /// <summary>
        /// Upper bound for the days skipped at an encounter; Next(MAX_DAYS) + 1 gives 1 to 10.
        /// </summary>
        public const int MAX_DAYS = 10;

        private int countDown;

        public IntroDesertScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new DesertBackdrop(this);

            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2 / 3 + PlayArea.Max.X * 1 / 3,
                                                     PlayArea.Min.Y * 1 / 2 + PlayArea.Max.Y * 1 / 2));

            ScrollingVelocity = new Vector2(-1, 0);

            // The countdown drops by one on each CheckForWin call.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }
        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                         new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamped at zero, so the branch below keeps running on every call once time is up.
            countDown = Math.Max(countDown - 1, 0);

            if (countDown == 0)
            {
                // With room in the party, the odds are 1/2 traveler, 1/4 fur trader and 1/4 no
                // encounter. With a full party the first test fails before any draw, giving 1/2
                // fur trader and 1/2 no encounter.
                if (EmigrantParty.PartyMembers.Count < EmigrantParty.MAX_PARTY_MEMBERS &&
                    Game.Random.Next(2) == 0)
                {
                    EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                    // The day header goes in front of the encounter text, with a newline and a
                    // space separating the two.
                    string formattedTransitionMessage = "Day "+EmigrantParty.Day+"\n ";

                    PartyMember newMember = PartyMember.Random(Game);
                    // The newcomer's formatting runs first, filling '*' with their name; the
                    // party's formatting then runs over the whole string, day header included.
                    formattedTransitionMessage += newMember.FormatMessage(TRANSITION_MESSAGE_A);
                    formattedTransitionMessage = EmigrantParty.FormatMessage(
                        formattedTransitionMessage);

                    SwitchTo = new MessageScreen(Game, formattedTransitionMessage, 
                                   new GuideDesertScene(Game, EmigrantParty, newMember));

                }
                else if (Game.Random.Next(2) == 0)
                {
                    EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                    string formattedTransitionMessage = "Day "+EmigrantParty.Day+"\n ";

                    formattedTransitionMessage += EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);

                    // Starts from the struct's default and then sets all eight price fields
                    // explicitly.
                    FurTraderPrices furtraderPrices = default(FurTraderPrices);

                    furtraderPrices.MeanWeaponPrice = MEAN_WEAPON_PRICE;
                    furtraderPrices.WeaponPriceNoise = WEAPON_NOISE;
                    furtraderPrices.MeanHealthPrice = MEAN_HEALTH_PRICE;
                    furtraderPrices.HealthPriceNoise = HEALTH_NOISE;

                    furtraderPrices.MeanWeaponUpgradePrice =
                        MEAN_WEAPON_UPGRADE_PRICE;
                    furtraderPrices.WeaponUpgradeNoise = WEAPON_UPGRADE_NOISE;

                    furtraderPrices.MeanWagonUpgradePrice =
                        MEAN_WAGON_UPGRADE_PRICE;
                    furtraderPrices.WagonUpgradeNoise = WAGON_UPGRADE_NOISE;

                    // FurTraderScene receives a factory for the desert backdrop and a factory for
                    // the scene that follows the barter, which is the same scene the no-encounter
                    // branch uses.
                    SwitchTo = new MessageScreen(Game, formattedTransitionMessage,
                        new FurTraderScene(Game, EmigrantParty , furtraderPrices, true,
                           delegate(ActionScene s) { return new DesertBackdrop(s); },
                          delegate { return new AfterBarterDesertTransitionScene(Game, EmigrantParty); }));
                }
                else
                {
                    // No message screen is shown in this branch; the game moves straight on.
                    SwitchTo =  new AfterBarterDesertTransitionScene(Game, EmigrantParty);
                }
            }
        }
    }
}
