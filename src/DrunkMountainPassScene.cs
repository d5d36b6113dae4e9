/*
 * Plays a short night scene in which the chosen party member stumbles drunk on foot. A
 * three-second frame counter runs out and then a coin flip sends the member into either a bear
 * attack or a squirrel attack. Both attack scenes receive the same party and member. If the member
 * dies, GameOver ends the game when everyone is dead. Otherwise it advances one day, restores the
 * wagon's weapon and moves on to IntroFallingScene without that member.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Running through a pass.
    /// Drunken party member version.
    /// Completing the scene brings to a bear or squirrel attack.
    /// </summary>
    public class DrunkMountainPassScene
        : OnFootScene
    {
        public const string TRANSITION_MESSAGE_A = "Unfortunately his drunken stumbling attracted the attention of some bears.";

        public const string TRANSITION_MESSAGE_B = "Unfortunately his drunken stumbling attracted the attention of a swarm of rabid squirrels.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left without him.  Stricken with grief, they accidentally drove off a cliff.";

        /// <summary>
        /// Seconds to wait before the scene continues.
        /// </summary>
        public const int TIME = 3;

        // In frames.
        private int counter;

        /// <summary>
        /// No scrolling velocity is set and no components are added, so only the player character
        /// acts during the countdown.
        /// </summary>
        public DrunkMountainPassScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            : base(game, emigrantParty, member)
        {
            // Darkness!
            this.Backdrop = new NightMountainPassBackdrop(this);

            // Replaces the player character supplied by the base class with the drunken variant.
            // It is built at the origin and then centred on the next line.
            this.PlayerCharacter = new DrunkenEmigrantOnFoot(
                this,
                Vector2.Zero,
                this.PartyMember);

            this.PlayerCharacter.MoveCenterTo(this.PlayArea.Center);

            // Wait three seconds, then continue.
            this.counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            // Death of the walker ends the journey only if no party member is still alive.
            if (this.EmigrantParty.AllDead)
            {
                string message = this.PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                this.SwitchTo = new MessageScreen(this.Game, message, new GameOverScreen(this.Game));
                return;
            }
            else
            {
                // A day is skipped.
                this.EmigrantParty.Day += 1;
                string message = "Day " + this.EmigrantParty.Day + "\n ";

                // The party formats the message first, and then the lost member formats it.
                message += this.EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = this.PartyMember.FormatMessage(message);

                // Gives the party its wagon type's weapon again before it returns to the wagon.
                this.EmigrantParty.Weapon = this.EmigrantParty.WagonType.Weapon;

                this.SwitchTo = new MessageScreen(this.Game, message, new IntroFallingScene(this.Game, this.EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // The counter stays at zero once reached, so CheckForWin keeps choosing until SwitchTo
            // takes effect.
            this.counter = System.Math.Max(this.counter - 1, 0);
            if (this.counter == 0)
            {
                // Random.Next(2) returns 0 or 1, giving a fifty-fifty split between bears and
                // squirrels.
                if (this.Game.Random.Next(2) == 0)
                {
                    string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_A);
                    message = this.PartyMember.FormatMessage(message);

                    this.SwitchTo = new MessageScreen(this.Game, message, new DrunkBearAttackMountainPassScene(this.Game, this.EmigrantParty, this.PartyMember));
                }
                else
                {
                    string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_B);
                    message = this.PartyMember.FormatMessage(message);

                    this.SwitchTo = new MessageScreen(this.Game, message, new DrunkSquirrelAttackMountainPassScene(this.Game, this.EmigrantParty, this.PartyMember));
                }
            }
        }

    }
}
