using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /*
     * A party member on foot on the plains at night, approached by a
     * zombie
     * 
     * To win this scene, the player must get rid of the zombie
     */
    public class ZombieIntroNightPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "It was a zombie.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  * wandered the plains for decades as a zombie, preying on other travelers.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public ZombieIntroNightPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            // Backdrop is set before placing characters, since the play area may depend on it.
            Backdrop = new NightPlainsBackdrop(this);

            // place the emigrant in the middle of the scene
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // place a zombie below the play area
            Zombie z = new Zombie(this, Vector2.Zero);
            // May land below or to the side of the play area, despite being described as below.
            PlaceBelowOrSideOfPlayArea(z);
            EnemyCharacters.Add(z);
        }

        public override void GameOver()
        {
            string message;
            // Only the last survivor's loss ends the game; otherwise the party goes on without
            // this member.
            if (EmigrantParty.AllDead)
            {
                message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                string startMessage = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                // Party placeholders are filled first, then the member's name fills the remaining
                // asterisk.
                startMessage = PartyMember.FormatMessage(startMessage);

                // The party falls back to the wagon type's own weapon after losing a member.
                this.EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, startMessage, new GoodDayPlainsScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // if there are no more enemies, switch to another scene
            if (this.EnemyCharacters.Count == 0)
            {
                string message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = this.PartyMember.FormatMessage(message);
                // Winning here leads on to a second zombie scene with the same member, not back to
                // the trail.
                SwitchTo = new MessageScreen(Game, message, new ZombieAttackNightPlainsScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
