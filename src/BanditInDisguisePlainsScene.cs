/*
 * An on-foot scene in which one party member faces a single disguised bandit on the plains, with a
 * rain storm running. The constructor places the player a quarter of the way across and the bandit
 * three quarters across, then starts a two-second countdown. CheckForWin is checked first for the
 * win: once the enemy list is empty, it moves on through a message to the swarming-bandits scene
 * with the same member. Otherwise it counts down, and when the count reaches zero it shows the
 * reveal message and then returns to this same scene. GameOver branches on whether the whole party
 * is dead.
 */
using System;

using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /// <summary>
    /// Bandit in disguise battle
    /// </summary>
    public class BanditInDisguisePlainsScene : OnFootScene
    {
        // Constants

        public const string TRANSITION_MESSAGE = "It was a bandit ambush.  Bandits on horseback swarmed in from all directions.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The bandits looted the remains.";

        /// <summary>
        /// Passed through the party's and then the member's FormatMessage in GameOver before it is
        /// shown.
        /// </summary>
        public const string MEMBER_LOST_MESSAGE = "* did not return to the wagon, so they left without him.";

        public const string MESSAGE = "It was a bandit in disguise.";

        /// <summary>
        /// Handed straight to the RainStorm component in the constructor.
        /// </summary>
        public const double RAIN_P = 1.0;

        private const int MESSAGE_TIME = 2; // seconds


        // Fields

        private int messageCounter;


        // Methods

        public BanditInDisguisePlainsScene(Game game, 
                                           EmigrantParty emigrantParty,
                                           PartyMember partyMember) 
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new PlainsBackdrop(this, true);

            // Weighted blend of the play area's edges: a quarter of the way from the left, centred
            // vertically. With Min.X 0 and Max.X 400, X is 300/4 + ... = 100.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X * 3.0f / 4.0f + PlayArea.Max.X * 1.0f / 4.0f,
                                                     PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));

            ScrollingVelocity = new Vector2(0.0f,
                                            0.0f);

            Components.Add(new RainStorm(this,
                                         BanditInDisguisePlainsScene.RAIN_P));

            // enemy
            BanditInDisguise bandit = new BanditInDisguise(this, Vector2.Zero);
            // The mirror of the player's spot, three quarters of the way across. With Min.X 0 and
            // Max.X 400, X is 300.
            bandit.MoveCenterTo(new Vector2(PlayArea.Min.X * 1.0f / 4.0f + PlayArea.Max.X * 3.0f / 4.0f,
                                            PlayArea.Min.Y * 1.0f / 2.0f + PlayArea.Max.Y * 1.0f / 2.0f));
            EnemyCharacters.Add(bandit);

            // Counted in CheckForWin calls, not in seconds. At 60 ticks per second this would be
            // 120.
            messageCounter = MESSAGE_TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                String message = PartyMember.FormatMessage(BanditInDisguisePlainsScene.GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game,
                                             message,
                                             new GameOverScreen(Game));
            }
            else
            {
                String message = EmigrantParty.FormatMessage(BanditInDisguisePlainsScene.MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The member is left behind, so the party's weapon is reset to the one its wagon
                // type supplies.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game,
                                             message,
                                             new GoodDayPlainsScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // The win test comes before the countdown and returns at once, so beating the bandit
            // before the reveal skips the reveal message.
            if (EnemyCharacters.Count == 0)
            {
                String message = EmigrantParty.FormatMessage(BanditInDisguisePlainsScene.TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game,
                                             message,
                                             new SwarmingBanditsPlainsScene(Game, EmigrantParty, PartyMember));
                return;
            }

            // The non-zero guard stops the counter at zero, so the reveal fires only once. The
            // MessageScreen's next scene is this same object, so play resumes with its state
            // intact and the counter already at zero.
            if (messageCounter != 0)
            {
                messageCounter--;
                if (messageCounter == 0)
                {
                    String message = EmigrantParty.FormatMessage(BanditInDisguisePlainsScene.MESSAGE);
                    message = PartyMember.FormatMessage(message);

                    SwitchTo = new MessageScreen(Game,
                                                 message,
                                                 this);
                }
            }
        }
    }
}
