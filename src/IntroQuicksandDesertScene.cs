/*
 * Adds a three-second countdown to the quicksand desert scene it extends, with the same party
 * member on foot. When the countdown ends, the member moves on to ScorpionQuicksandDesertScene. If
 * the member dies first, GameOver ends the game when the whole party is dead. Otherwise it
 * restores the wagon's weapon and continues to PostOnFootDesertTransitionScene with no day
 * skipped.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Turn back from the desert, end of QuicksandDesertScene.
    /// </summary>
    public class IntroQuicksandDesertScene
        : QuicksandDesertScene
    {

        public const string TRANSITION_MESSAGE = "The scorpions saw him as weak prey.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        /// <summary>
        /// Seconds to wait before the scene ends.
        /// </summary>
        public const int TIME = 3;

        /// <summary>
        /// Frames left before the scorpions arrive, starting at TIME * Game.TICKS_PER_SECOND.
        /// </summary>
        private int counter;

        public IntroQuicksandDesertScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            // Wait three seconds, then end.
            this.counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            // Only a fully dead party ends the game. Otherwise the wagon carries on without the
            // lost member.
            if (this.EmigrantParty.AllDead)
            {
                string message = this.PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                this.SwitchTo = new MessageScreen(this.Game, message, new GameOverScreen(this.Game));
            }
            else
            {
                string message = this.EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = this.PartyMember.FormatMessage(message);
                // Gives the party its wagon type's weapon back before returning to the wagon.
                this.EmigrantParty.Weapon = this.EmigrantParty.WagonType.Weapon;

                this.SwitchTo = new MessageScreen(this.Game, message, new PostOnFootDesertTransitionScene(this.Game, this.EmigrantParty));
            }
        }

        /// <summary>
        /// Wait three seconds, then continue.
        /// </summary>
        public override void CheckForWin()
        {
            // Clamped at zero, so once time is up every later call still takes the transition
            // branch.
            this.counter = System.Math.Max(this.counter - 1, 0);
            if (this.counter == 0)
            {
                string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = this.PartyMember.FormatMessage(message);

                this.SwitchTo = new MessageScreen(this.Game, message, new ScorpionQuicksandDesertScene(this.Game, this.EmigrantParty, this.PartyMember));
            }
        }
    }
}
