/*
 * A cave scene on foot in which one party member fights five giant bats with one powerup
 * available. Killing every bat leads to the good-day forest scene. A loss also leads there while
 * anyone in the party survives, and only a wiped-out party ends the game.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class GiantBatsCaveScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* ran from the cave back to the wagon.";
        
        public const string GAME_OVER_MESSAGE = "Their journey ended there in that cold dark cave.  *'s corpse was quickly burried in giant bat guano.";

        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const int NUM_BATS = 5;

        public GiantBatsCaveScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new CaveBackdrop(this);

            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            Components.Add(new Powerups(this, 1));

            // Each bat is built at Vector2.Zero and only gets its real start when it is placed
            // relative to the play area, so the position passed to the constructor does not
            // matter.
            for (int i = 0; i < NUM_BATS; i++)
            {
                var bat = new GiantBat(this, Vector2.Zero);
                PlaceBelowOrSideOfPlayArea(bat);
                EnemyCharacters.Add(bat);
            }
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
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // The test is an empty enemy list, so any enemy added during play has to be gone as
            // well, not just the bats.
            if (EnemyCharacters.Count == 0)
            {
                var message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new GoodDayForestScene(Game, EmigrantParty));
            }
        }
    }
}
