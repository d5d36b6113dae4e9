/*
 * Applies a bought upgrade to the party's wagon type, then plays a short scrolling wagon stretch
 * before handing off to a caller-supplied next scene. The constructor stores the price in hides,
 * whether the upgrade is for the weapon or for speed, a backdrop factory and a next-scene factory.
 * Update pays for and applies the upgrade once. CheckForWin counts down LENGTH seconds and then
 * builds the next scene.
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
    public class AcceptUpgradeScene : WagonScene
    {
        public const int LENGTH = 3; // seconds
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.";
        public const string TRANSITION_MESSAGE = "They avoided venomous snakes.";
        public const int MAX_DAYS = 10;

        private int countDown;
        private bool tradePerformed;
        private int numHides;
        private bool weapon;
        private Func<Scene> next;

        public AcceptUpgradeScene(Game game,
            EmigrantParty emigrantParty, int numHides, bool weapon,
            Func<ActionScene, Backdrop> backdrop, Func<Scene> next) :
            base(game, emigrantParty)
        {
            tradePerformed = false;
            this.numHides = numHides;
            this.weapon = weapon;
            this.next = next;
            // The backdrop comes from a factory because it needs this scene as its owner.
            Backdrop = backdrop(this);
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 2.0f / 3.0f + PlayArea.Max.X * 1.0f / 3.0f,
                PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            ScrollingVelocity = new Vector2(-1.0f, 0.0f);
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void Update(ControlState state)
        {
            // The trade is retried on every Update until FoodSupply.Amount covers numHides, and
            // tradePerformed then stops it from being charged twice.
            if (!tradePerformed && EmigrantParty.FoodSupply.Amount
                >= numHides)
            {
                EmigrantParty.FoodSupply.Amount -= numHides;
                if (weapon)
                {
                    // Subtracts a quarter of the party's current Weapon period from the wagon
                    // type's weapon and floors the result at 3, e.g. 20 becomes 15.
                    EmigrantParty.WagonType.Weapon.FirePeriod -=
                        EmigrantParty.Weapon.FirePeriod / 4;
                    EmigrantParty.WagonType.Weapon.FirePeriod =
                        Math.Max(EmigrantParty.WagonType.Weapon.FirePeriod, 3);
                }
                else
                {
                    // Speed grows by half and is capped at 2.0, so 1.0 becomes 1.5, and 1.5
                    // becomes 2.0 rather than 2.25.
                    EmigrantParty.WagonType.Speed =
                        1.5f * EmigrantParty.WagonType.Speed;
                    EmigrantParty.WagonType.Speed =
                        Math.Min(EmigrantParty.WagonType.Speed, 2.0f);
                }
                tradePerformed = true;
            }
            base.Update(state);
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                // next is only invoked here, so the following scene is built when the stretch
                // ends.
                SwitchTo = next();
            }
        }

    }
}
