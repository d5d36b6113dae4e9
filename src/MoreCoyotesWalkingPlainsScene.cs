/*
 * Runs a night walk across the plains for a set time while coyotes and powerups appear and the
 * scene scrolls slowly left. Once the timer runs out and no enemies remain, a coin flip either
 * advances some days and repeats with even more coyotes or goes to the trading post transition.
 * GameOver ends the game if the whole party is dead. Otherwise it advances the days, picks a
 * random living member and restarts the walking sequence with them.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace WagonAdventure
{
    public class MoreCoyotesWalkingPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "It was a very long journey.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The coyotes licked *'s bones clean.";
        public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";

        public const int TIME = 15;

        public const double COYOTE_P = 0.05;

        public const int MAX_DAYS = 5;
        /// <summary>
        /// Ticks left before the scene can end. It starts at TIME * Game.TICKS_PER_SECOND and
        /// counts down once per CheckForWin call.
        /// </summary>
        private int counter;

        public MoreCoyotesWalkingPlainsScene(Game game, EmigrantParty emigrantParty,
            PartyMember partyMember) : base(game, emigrantParty, partyMember)
        {
            Backdrop = new NightPlainsBackdrop(this);

            // Starts the player a third of the way across and halfway down the play area. Backdrop
            // must be assigned first, because the NightPlainsBackdrop constructor sets the
            // PlayArea these positions read.
            PlayerCharacter.MoveCenterTo(new Vector2(
                PlayArea.Min.X * 2f / 3f + PlayArea.Max.X * 1f / 3f,
                PlayArea.Min.Y * 1f / 2f + PlayArea.Max.Y * 1f / 2f));

            ScrollingVelocity = new Vector2(-0.25f, 0);

            Components.Add(new Coyotes(this, COYOTE_P));
            Components.Add(new Powerups(this, 3));

            counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string deathMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, deathMessage, new GameOverScreen(Game));
            }
            else
            {
                //move forward in time a couple days, pick a party member to stick around
                EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                string message = "Day " + EmigrantParty.Day + "\n ";

                message += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                
                PartyMember onFootMember = EmigrantParty.RandomAliveMember();
                // The '@' is replaced only after both FormatMessage calls. It takes the name of
                // the member chosen here, who also becomes the on-foot character of the next
                // scene.
                message = message.Replace("@", onFootMember.Name);

                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message,
                    new WalkingIntroPlainsScene(Game, EmigrantParty, onFootMember));
            }
        }

        public override void CheckForWin()
        {
            // Clamping at zero keeps the counter from going negative. Once time is up, the win
            // test is rechecked on every later call until the enemies are cleared.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0 && EnemyCharacters.Count == 0)
            {
                // Next(2) is 0 or 1, so each branch is taken about half the time.
                if (Game.Random.Next(2) == 1)
                {
                    EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;

                    string message = "Day " + EmigrantParty.Day + "\n ";

                    message += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                    message = PartyMember.FormatMessage(message);

                    SwitchTo = new MessageScreen(Game, message,
                        new EvenMoreCoyotesWalkingPlainsScene(Game, EmigrantParty, PartyMember));
                }
                else
                {
                    SwitchTo = new TradingPostPlainsTransitionScene(Game, EmigrantParty, PartyMember);
                }
            }
        }
    }
}
