/*
 * An on-foot plains stage on a scrolling backdrop with coyotes, constant rain and powerups. It
 * runs on a countdown of TIME seconds. When the countdown is over and no enemies are left, the
 * member moves on to the trading post scene. If the member dies but others live, the party loses
 * one to MAX_DAYS days and a random living member restarts the walk from the plains intro. If
 * everyone is dead, the game ends.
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
    public class EvenMoreCoyotesWalkingPlainsScene: OnFootScene
    {
        public const String TRANSITION_MESSAGE = "Finally * reached the trading post.";
        public const String GAME_OVER_MESSAGE = "Their journey ended there.  The coyotes licked *'s bones clean.";
        public const String MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";

        /// <summary>
        /// Length of the stage in seconds. The constructor converts it to ticks.
        /// </summary>
        public const int TIME = 15;

        /// <summary>
        /// Chance passed to the coyote spawner. RAIN_P of 1.0 is passed the same way to the rain
        /// storm.
        /// </summary>
        public const double COYOTE_P = 0.05;
        public const double RAIN_P = 1.0;

        /// <summary>
        /// Upper bound on the days lost when a member dies. Next(MAX_DAYS) + 1 gives 1 to 10.
        /// </summary>
        public const int MAX_DAYS = 10;

        /// <summary>
        /// Ticks left before the stage can be won. CheckForWin counts it down and it stops at zero.
        /// </summary>
        private int counter;

        public EvenMoreCoyotesWalkingPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember): base(game, emigrantParty, partyMember)
        {
            Backdrop = new PlainsBackdrop(this, true);

            // Places the player one third of the way across the play area from the left, at its
            // vertical middle. Weighting Min by 2/3 and Max by 1/3 gives that point.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 2/3.0f + PlayArea.Max.X * 1/3.0f, PlayArea.Min.Y * 1/2.0f + PlayArea.Max.Y * 1/2.0f));

            // The scene scrolls slowly to the left at a quarter unit per update.
            ScrollingVelocity = new Vector2(-0.25f, 0.0f);

            Components.Add(new Coyotes(this, COYOTE_P));

            Components.Add(new RainStorm(this, RAIN_P));

            Components.Add(new Powerups(this, 3));

            // For example, if TICKS_PER_SECOND were 60, the stage would last 900 ticks.
            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                String message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                // Adds 1 to 10 days, because Next(MAX_DAYS) returns 0 to 9 and one is added.
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
                String message = "Day " + EmigrantParty.Day + "\n ";
                message += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // A living member is picked at random to carry on. The "@" in the message is
                // replaced with that member's name.
                PartyMember nextMember = EmigrantParty.RandomAliveMember();
                message = message.Replace("@", nextMember.Name);

                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                // The chosen member becomes the player of the fresh WalkingIntroPlainsScene, so
                // the walk starts over.
                SwitchTo = new MessageScreen(Game, message, new WalkingIntroPlainsScene(Game, EmigrantParty, nextMember));
            }
        }

        public override void CheckForWin()
        {
            // Counts down once per call and is clamped at zero, so the condition below stays true
            // once time has run out.
            counter = Math.Max(counter - 1, 0);

            // Both the timer and a cleared field are needed. Enemies still on screen when time
            // expires hold the scene open until they are gone.
            if (counter == 0 && EnemyCharacters.Count == 0)
            {
                SwitchTo = new TradingPostPlainsTransitionScene(Game, EmigrantParty, PartyMember);
            }
        }
    }
}
