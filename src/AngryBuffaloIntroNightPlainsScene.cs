/*
 * A night scene on foot in which one party member faces a single wave of angry buffalo. Clearing
 * the wave leads to the next buffalo night scene with the same member. A loss either ends the game
 * or leaves the member behind and sends the rest of the party back to the wagon on the plains.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class AngryBuffaloIntroNightPlainsScene : OnFootScene
    {

        public const string TRANSITION_MESSAGE = "The buffalo were still angry.";

        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The angry buffalo trampled over *'s corpse.";
        
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const double BUFFALO_P = 0.005;

        private AngryBuffaloHerd herd;

        public AngryBuffaloIntroNightPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            : base(game, emigrantParty, member)
        {
            Backdrop = new NightPlainsBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // The herd is given one wave and the BUFFALO_P chance, and its WavesLeft count is half
            // of the win test below.
            herd = new AngryBuffaloHerd(this, 1, BUFFALO_P);
            Components.Add(herd);
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                var message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                var message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The lost member leaves with the weapon used on foot, so the party's weapon is
                // reset to the one its wagon type provides before the party drives on.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new GoodDayPlainsScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            if (EnemyCharacters.Count == 0 && herd.WavesLeft == 0)
            {
                var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new AngryBuffaloNightPlainsScene(Game, EmigrantParty, PartyMember));
            }
        }
    }
}
