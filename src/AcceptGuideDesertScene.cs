/*
 * Runs the short desert leg after a guide's offer has been accepted, then moves on to the
 * after-barter transition. The constructor places the wagon, starts scrolling and loads a
 * countdown. Each Update tries to pay for the guide and add them to the party. CheckForWin ticks
 * the countdown down and switches scenes when it runs out. The guide reference is cleared once
 * they join, so the payment happens at most once.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class AcceptGuideDesertScene : WagonScene
    {
        public const int LENGTH = 3;
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.";
        public const string TRANSITION_MESSAGE = "They avoided venomous snakes.";

        public const int MAX_DAYS = 10;
        private int countDown;

        private PartyMember guide;
        private int numHides;

        /// <summary>
        /// numHides is the food the guide costs. It is taken from FoodSupply only when the guide
        /// actually joins, not when the scene is built.
        /// </summary>
        public AcceptGuideDesertScene(Game game, EmigrantParty emigrantParty, PartyMember guide, int numHides) : base(game, emigrantParty)
        {
            this.guide = guide;
            this.numHides = numHides;
            Backdrop = new DesertBackdrop(this);
            // Puts the wagon's center a third of the way across the play area and halfway down.
            // For example, with X running from 0 to 300, the center X is 0 * 2/3 + 300 * 1/3 =
            // 100.
            PlayerCharacter.MoveCenterTo(new Microsoft.Xna.Framework.Vector2(PlayArea.Min.X * 2/3f + PlayArea.Max.X * 1/3f, PlayArea.Min.Y * 1/2f + PlayArea.Max.Y * 1/2f));
            ScrollingVelocity = new Microsoft.Xna.Framework.Vector2(-1.0f, 0);
            // Counted in ticks, so LENGTH = 3 gives three seconds' worth of CheckForWin calls.
            countDown = LENGTH * Game.TICKS_PER_SECOND;
        }

        public override void Update(ControlState state)
        {
            // All three conditions are checked on every Update until they hold at the same time.
            // If the party is full or food is short, the guide waits and can still join later in
            // the scene.
            if (guide != null && EmigrantParty.PartyMembers.Count < EmigrantParty.MAX_PARTY_MEMBERS && EmigrantParty.FoodSupply.Amount >= numHides)
            {
                EmigrantParty.FoodSupply.Amount -= numHides;
                EmigrantParty.PartyMembers.Add(guide);
                // Clearing guide is what stops the food deduction and the Add from repeating on
                // the next tick.
                guide = null;
            }
            base.Update(state);
        }

        public override void GameOver()
        {
            SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
        }

        public override void CheckForWin()
        {
            // Clamping at zero keeps the count from going negative if CheckForWin is still called
            // after SwitchTo has been set.
            countDown = Math.Max(countDown - 1, 0);
            if (countDown == 0)
            {
                SwitchTo = new AfterBarterDesertTransitionScene(Game, EmigrantParty);
            }
        }
    }
}
