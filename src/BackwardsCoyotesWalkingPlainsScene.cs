/*
 * Plays a scrolling on-foot stretch of the plains where one party member walks among spawning
 * coyotes and powerups. A frame counter set in the constructor drops by one on each CheckForWin
 * call. Once it hits zero and no enemies are left, the day advances by 1 to MAX_DAYS and a
 * MessageScreen leads to the next scene. That scene depends on the party's earlier stealing
 * decision and on coin flips. GameOver either ends the game when the whole party is dead, or
 * restores the wagon's weapon and sends a random surviving member into WalkingIntroPlainsScene.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Coyotes ate half a party member.  Wander around for a while before WagonScene.
    /// </summary>
    public class BackwardsCoyotesWalkingPlainsScene
        : OnFootScene
    {
        public const string TRANSITION_MESSAGE_HUGE = "The great plains are huge...";

        public const string TRANSITION_MESSAGE_HAUNTED = "* was haunted by the spirits of the travelers he'd murdered.";

        public const string TRANSITION_MESSAGE_BODIES = "* found the bodies of the travelers he'd stolen from.  It seems without the supplies the travelers had starved to death.";

        public const string TRANSITION_MESSAGE_WAGON = "* reached the wagon.  After repairing the wagon they traveled onward.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The coyotes ate every part of *'s body.";

        public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so @ left for the trading post.";

        /// <summary>
        /// Length of the scene in seconds.
        /// </summary>
        public const int TIME = 15;

        /// <summary>
        /// Spawn probability handed to the Coyotes component below.
        /// </summary>
        public const double COYOTE_P = 0.05;

        /// <summary>
        /// Upper bound for skipped days: Random.Next(MAX_DAYS) returns 0 to 2, so adding 1 advances
        /// the calendar by 1 to 3 days.
        /// </summary>
        public const int MAX_DAYS = 3;

        /// <summary>
        /// Frames left before the scene may end, counting down from TIME * Game.TICKS_PER_SECOND.
        /// </summary>
        private int counter;

        public BackwardsCoyotesWalkingPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            this.Backdrop = new PlainsBackdrop(this);

            // X sits two thirds of the way from Min.X to Max.X and Y is the vertical midpoint. For
            // example, Min.X 0 and Max.X 900 give 600.
            this.PlayerCharacter.MoveCenterTo(new Vector2(
                (this.PlayArea.Min.X * 1f / 3f) + (this.PlayArea.Max.X * 2f / 3f),
                (this.PlayArea.Min.Y * 1f / 2f) + (this.PlayArea.Max.Y * 1f / 2f)));

            // Start moving backwards.
            this.ScrollingVelocity = new Vector2(0.25f, 0f);

            this.Components.Add(new Coyotes(this, COYOTE_P));
            this.Components.Add(new Powerups(this, 3));

            this.counter = TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            // The walker's death only ends the game when nobody else is alive. Otherwise the story
            // continues with a different member.
            if (this.EmigrantParty.AllDead)
            {
                string message = this.PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                this.SwitchTo = new MessageScreen(this.Game, message, new GameOverScreen(this.Game));
                return;
            }
            else
            {
                // Days are skipped.
                this.EmigrantParty.Day += this.Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + this.EmigrantParty.Day + "\n ";

                // The party formats the text first, and then the lost member formats the result.
                message += this.EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = this.PartyMember.FormatMessage(message);

                // The surviving member whose name fills the '@' placeholder is the same one who
                // walks the next scene.
                PartyMember partyMeber = this.EmigrantParty.RandomAliveMember();
                message = message.Replace("@", partyMeber.Name);

                // Resets the party's weapon to the one that comes with its wagon type before play
                // returns to another scene.
                this.EmigrantParty.Weapon = this.EmigrantParty.WagonType.Weapon;

                this.SwitchTo = new MessageScreen(
                    this.Game,
                    message,
                    new WalkingIntroPlainsScene(this.Game, this.EmigrantParty, partyMeber));
            }
        }

        public override void CheckForWin()
        {
            // Clamping at zero keeps the counter from going negative while the scene waits for
            // enemies to be cleared.
            this.counter = System.Math.Max(this.counter - 1, 0);
            // Both conditions must hold, so a coyote still on screen keeps the scene running past
            // its time limit.
            if (this.counter == 0
                && this.EnemyCharacters.Count == 0)
            {
                // Days are skipped.
                this.EmigrantParty.Day += this.Game.Random.Next(MAX_DAYS) + 1;
                string message = "Day " + this.EmigrantParty.Day + "\n ";

                // A party that murdered the travelers always goes to the ghost scene. Stealing and
                // other outcomes fall through to the next checks.
                if (this.EmigrantParty.DecisionResults.StealingPlainsDecisionResult == StealingPlainsDecisionResult.Murdered)
                {
                    message += this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_HAUNTED);
                    message = this.PartyMember.FormatMessage(message);
                    this.SwitchTo = new MessageScreen(this.Game, message, new GhostsBackwardsCoyotesWalkingPlainsScene(this.Game, this.EmigrantParty, this.PartyMember));
                    return;
                }
                else if (this.EmigrantParty.DecisionResults.StealingPlainsDecisionResult == StealingPlainsDecisionResult.Stole && this.Game.Random.Next(2) == 0)
                {
                    message += this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_BODIES);
                    message = this.PartyMember.FormatMessage(message);
                    this.SwitchTo = new MessageScreen(this.Game, message, new TravelerCorpsesPlainsScene(this.Game, this.EmigrantParty, this.PartyMember));
                    return;
                }
                else
                {
                    // Even odds between another backwards walk and reaching the wagon.
                    if (this.Game.Random.Next(2) == 0)
                    {
                        message += this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_HUGE);
                        message = this.PartyMember.FormatMessage(message);
                        this.SwitchTo = new MessageScreen(this.Game, message, new MoreBackwardsCoyotesWalkingPlainsScene(this.Game, this.EmigrantParty, this.PartyMember));
                        return;
                    }
                    else
                    {
                        message += this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE_WAGON);
                        message = this.PartyMember.FormatMessage(message);
                        // This is the only branch that returns to the wagon, so no party member is
                        // passed on.
                        this.SwitchTo = new MessageScreen(this.Game, message, new GoodDayPlainsScene(this.Game, this.EmigrantParty));
                        return;
                    }
                }
            }
        }
    }
}
