/*
 * Runs an on-foot night stage in which one drunk party member faces bandits around a campfire. The
 * constructor swaps in a drunken player character, places the fire in the centre as an enemy
 * projectile, and places up to five bandits near the top. CheckForWin watches for the last
 * BanditOnFoot to fall. It also counts down a short delay, then shows the opening message and
 * returns to this same scene. Winning leads to a drunk-wagon stage. Losing leads to game over, or
 * to the next day without this member if others survive.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Linq;
using System.Xml.Serialization;

namespace WagonAdventure
{
    public class DrunkBanditCampMountainPassScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE_SINGULAR =
            "* ran away drunkenly with bandits chasing behind him.  He made it back to the wagon, but the effects of the alcohol made it hard to steer.";

        public const string TRANSITION_MESSAGE_PLURAL =
            "* ran away drunkenly with bandits chasing behind him.  He made it back to the wagon, and they left in a hurry.  However, they were all drunk.";

        public const string GAME_OVER_MESSAGE =
            "Their journey ended there.  The bandits laughed at *'s misfortune.";

        public const string MEMBER_LOST_MESSAGE =
            "When * did not return to the wagon they left without him.  Stricken with grief, they accidentally drove off a cliff.";

        public const string MESSAGE =
            "It was the wrong camp.  It was a camp filled with bandits.";

        /// <summary>
        /// Number of bandit placement attempts. Fewer may appear, because a bandit too close to an
        /// existing enemy is dropped.
        /// </summary>
        public const int NUM_BANDITS = 5;

        /// <summary>
        /// Seconds before the opening message is shown. messageCounter holds the same delay in
        /// ticks.
        /// </summary>
        private const int MESSAGE_TIME = 2;
        private int messageCounter;

        public DrunkBanditCampMountainPassScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            :base(game, emigrantParty, member)
        {
            Backdrop = new NightMountainPassBackdrop(this);
            //Replace player character with drunk
            PlayerCharacter = new DrunkenEmigrantOnFoot(this, Vector2.Zero, PartyMember);
            // Centred horizontally and three quarters of the way down the play area.
            PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Center.X, PlayArea.Min.Y/4.0f + PlayArea.Max.Y * 3.0f/4.0f));

            Components.Add(new Powerups(this, 1));

            CampFire fire = new CampFire(this, Vector2.Zero);
            fire.MoveCenterTo(PlayArea.Center);
            // The fire goes into EnemyBullets, not EnemyCharacters.
            EnemyBullets.Add(fire);

            for (int i = 0; i < NUM_BANDITS; i++)
            {
                BanditOnFoot bandit = new BanditOnFoot(this, Vector2.Zero);
                // X falls at random within the middle half of the play area's width, from one
                // quarter to three quarters across. The centre's Y sits one bandit height below
                // the top edge.
                bandit.MoveCenterTo(new Vector2(PlayArea.Min.X + PlayArea.Width / 4.0f + (float)Game.Random.NextDouble() * PlayArea.Width / 2.0f, PlayArea.Min.Y + bandit.Bounds.Height));
                // A bandit within 3 units of an enemy already in the list is discarded, not moved.
                // So the stage can start with fewer than NUM_BANDITS bandits.
                if (!EnemyCharacters.Any((EnemyCharacter ob) => ob.Bounds.Distance(bandit.Bounds) <= 3.0))
                {
                    EnemyCharacters.Add(bandit);
                }
            }

            // Two seconds of ticks before the opening message appears.
            messageCounter = MESSAGE_TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            string message;
            if (EmigrantParty.AllDead)
            {
                message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                // Losing this member still moves the surviving party on by one day.
                EmigrantParty.Day += 1;

                message = "Day " + EmigrantParty.Day + "\n ";
                // Both the party's and the member's formatting passes run over the combined text,
                // the party's first.
                message += EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // Resets the party's weapon to the one its wagon type carries before the party
                // continues.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new IntroFallingScene(Game, EmigrantParty));
            }
            
        }

        public override void CheckForWin()
        {
            // Only BanditOnFoot enemies are counted, so any other enemy in the list does not block
            // the win.
            if (EnemyCharacters.Count(a => a is BanditOnFoot) == 0)
            {
                string message;
                // More than one living party member selects the plural text.
                if (EmigrantParty.PartyMembers.Count(a => !a.Dead) > 1)
                {
                    message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_PLURAL);
                }
                else
                {
                    message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE_SINGULAR);
                }

                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new DrunkWagonMountainPassScene(Game, EmigrantParty));
                // Returning here skips the message countdown, so the opening message cannot
                // overwrite the transition set just above.
                return;
            }

            // The counter stops at zero and is never reset, so the opening message is shown only
            // once.
            if (messageCounter != 0)
            {
                messageCounter--;
                if (messageCounter == 0)
                {
                    string message = EmigrantParty.FormatMessage(MESSAGE);
                    message = PartyMember.FormatMessage(message);
                    // Passes this scene as the screen that follows the message, not a new scene.
                    SwitchTo = new MessageScreen(Game, message, this);
                }
            }
        }
    }
}
