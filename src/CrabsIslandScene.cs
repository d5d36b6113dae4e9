using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// On-foot island scene where a party member must survive until every crab is dead.
    /// </summary>
    public class CrabsIslandScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* ran back to the wagon.  They quickly left the island and swam to the shore of the river.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  *'s body was devoured by the crabs.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left the island without him, swimming on to the shore of the river.";

        public const int NUM_CRABS = 25;
        public const double CRAB_P = 0.1;

        private Crabs crabs;

        public CrabsIslandScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) :
            base(game, emigrantParty, partyMember)
        {
            // The island backdrop sets PlayArea, so it must come before anything is centered on
            // the play area.
            Backdrop = new IslandBackdrop(this);

            // Position the player character in the center of the play area.
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // Add crabs to the game.
            crabs = new Crabs(this, CRAB_P, NUM_CRABS);
            // The Crabs component spawns up to NUM_CRABS crabs over time, with chance CRAB_P.
            Components.Add(crabs);
        }

        /// <summary>
        /// Called when the on-foot character dies. The journey moves to the mountain pass either
        /// way, unless the whole party is dead.
        /// </summary>
        public override void GameOver()
        {
            // End the game with a game over screen if all of the party have
            // died, otherwise switch to a game scene where the other party
            // plays on with one fewer party members.
            if(EmigrantParty.AllDead)
            {
                // Format the death message.
                string deadMessage = PartyMember.FormatMessage(GAME_OVER_MESSAGE);

                SwitchTo = new MessageScreen(Game,
                    deadMessage,
                    new GameOverScreen(Game));
            }
            else
            {
                // Format the member lost message.
                string lostMessage = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                // The party is formatted first, then the member, so each fills its own * marker.
                lostMessage = PartyMember.FormatMessage(lostMessage);

                // Put the guns back on the wagon.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game,
                    lostMessage,
                    new MountainPassTransitionScene(
                        Game,
                        EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Transition back to the wagon once all of the crabs have died.
            if (EnemyCharacters.Count == 0 && crabs.EnemiesLeft == 0)
            {
                // Format the transition message.
                string msg = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                msg = PartyMember.FormatMessage(msg);

                SwitchTo = new MessageScreen(Game, msg,
                    new MountainPassTransitionScene(Game, EmigrantParty));
            }
        }
    }
}
