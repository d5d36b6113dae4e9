/*
 * Runs an on-foot fight against a single Bigfoot on a snowy mountain pass. The constructor places
 * the player a quarter of the way across the play area and Bigfoot three quarters across, both
 * vertically centred, and holds the backdrop still. CheckForWin decides the outcome: clearing
 * EnemyCharacters wins. Meanwhile a countdown shows the taunt MESSAGE once, by switching to a
 * MessageScreen that comes back to this same scene. GameOver picks its ending by whether the whole
 * party is dead or only this member was lost.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WagonAdventure
{
    /// <summary>
    /// Fight with bigfoot on the mountain pass while on foot
    /// </summary>
    public class BigfootMountainPassScene : OnFootScene
    {
        public const double SNOW_P = 0.5;
        /// <summary>
        /// Only PartyMember formats this text, while the other two endings are formatted by the
        /// party and then by the member.
        /// </summary>
        public const string GAME_OVER_MESSAGE = "The party's journey ended there.  Bigfoot played with *'s body.";
        public const string TRANSITION_MESSAGE = "* ran back to the wagon and they left in a hurry.  " +
            "They accidentally drove off a cliff.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they carried on without him.  " +
            "Distracted by grief, they accidentally drove off a cliff.";

        public const string MESSAGE = "Turns out it was bigfoot.  And bigfoot was mad.";

        private const int MESSAGE_TIME = 2;
        private int messageCounter;

        public BigfootMountainPassScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            :
            base(game, emigrantParty, member)
        {
            Backdrop = new MountainPassBackdrop(this, true);
            // 3/4 * Min + 1/4 * Max is the point a quarter of the way from Min to Max. With Min.X
            // 0 and Max.X 400 this gives X 100, and Bigfoot's 1/4, 3/4 mix below gives 300.
            PlayerCharacter.MoveCenterTo(new Vector2(3f / 4f * PlayArea.Min.X + 1f / 4f * PlayArea.Max.X,
                1f / 2f * PlayArea.Min.Y + 1f / 2f * PlayArea.Max.Y));

            Components.Add(new SnowStorm(this, SNOW_P));

            Components.Add(new Powerups(this, 1));

            Bigfoot bigfoot = new Bigfoot(this, Vector2.Zero);
            bigfoot.MoveCenterTo(new Vector2(1f / 4f * PlayArea.Min.X + 3f / 4f * PlayArea.Max.X,
                1f / 2f * PlayArea.Min.Y + 1f / 2f * PlayArea.Max.Y));

            EnemyCharacters.Add(bigfoot);

            // A zero velocity keeps the backdrop still for the whole fight.
            ScrollingVelocity = new Vector2(0, 0);

            // Counts CheckForWin calls until the taunt appears. Once it reaches zero it stays
            // there, so the taunt is shown at most once.
            messageCounter = MESSAGE_TIME * Game.TICKS_PER_SECOND;
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);

                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                // The party formats first and the member second, the same order CheckForWin uses.
                string messageI = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                string message = PartyMember.FormatMessage(messageI);

                // Sets the party's weapon back to the wagon type's weapon before the story goes on
                // without this member.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message,
                   new IntroFallingScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // The win test comes first, so if Bigfoot is beaten before the countdown ends the
            // taunt is never shown.
            if (EnemyCharacters.Count == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);

                SwitchTo = new MessageScreen(Game, message,
                   new IntroFallingScene(Game, EmigrantParty));
            }
            else if (messageCounter != 0)
            {
                messageCounter--;

                if (messageCounter == 0)
                {
                    string messageI = EmigrantParty.FormatMessage(MESSAGE);
                    // Passing this scene as the follow-up returns the player to the fight in
                    // progress after the taunt.
                    SwitchTo = new MessageScreen(Game, messageI, this);
                }
            }
        }
    }
}
