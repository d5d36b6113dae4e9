/*
 * A mountain-pass hunting stage. Critters and powerups appear while the wagon scrolls for TIME
 * seconds. When time is up, one roll chooses the next scene: a llama hunt, a spitting-llama hunt,
 * or, by default, a wolf attack. Both llama chances are scaled by the wagon type's rare-event
 * multiplier.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class HuntingMountainPassScene : WagonScene
    {
        public const double LLAMAS_P = 0.15;
        public const double SPITTING_LLAMAS_P = 0.12;
        /// <summary>
        /// Passed to MountainHuntingCritters as its spawn probability.
        /// </summary>
        public const double CRITTER_P = 0.04;

        public const int TIME = 15;
        public const string TRANSITION_MESSAGE_A = "A pack of wolves smelled the blood.";
        public const string TRANSITION_MESSAGE_B = "There were a lot of llamas.";
        public const string TRANSITION_MESSAGE_C = "Some of the llamas spat at the wagon.";
        public const string GAME_OVER_MESSAGE = "The party's journey ended there with their bodies rotting on the side of the mountain.";

        private int counter;

        public HuntingMountainPassScene(Game game, EmigrantParty emigrantParty) : base(game, emigrantParty)
        {
            Backdrop = new MountainPassBackdrop(this);
            PlayerCharacter.MoveCenterTo(new Microsoft.Xna.Framework.Vector2(PlayArea.Min.X * 2/3f + PlayArea.Max.X * 1/3f, PlayArea.Min.Y * 1/2f + PlayArea.Max.Y * 1/2f));
            Components.Add(new MountainHuntingCritters(this, CRITTER_P));
            Components.Add(new Powerups(this, 3));
            ScrollingVelocity = new Microsoft.Xna.Framework.Vector2(-1.0f, 0);
            // Counted in ticks, and lowered once per CheckForWin call.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // The two rolls are independent and checked in order. With a multiplier of 1,
                // llamas have a 0.15 chance and spitting llamas 0.85 × 0.12 = 0.102. That leaves
                // 0.748 for wolves.
                if (Game.Random.NextDouble() < LLAMAS_P * EmigrantParty.WagonType.RareEventMultiplier)
                {
                    var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    SwitchTo = new MessageScreen(Game, message, new LlamaHuntingMountainPassScene(Game, EmigrantParty));
                }
                else if (Game.Random.NextDouble() < SPITTING_LLAMAS_P * EmigrantParty.WagonType.RareEventMultiplier)
                {
                    var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_C);
                    SwitchTo = new MessageScreen(Game, message, new SpittingHuntingMountainPassScene(Game, EmigrantParty));
                }
                else
                {
                    var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    SwitchTo = new MessageScreen(Game, message, new WolfAttackMountainPassScene(Game, EmigrantParty));
                }
            }
        }
    }
}
