/*
 * An on-foot island scene whose win needs two things at once: the scene's enemy list must be
 * empty, and the pelican flock must report no enemies left to send. Clearing the birds on screen
 * is not enough while the flock still has more to send. A win and a lost member both lead to the
 * mountain-pass transition, and only a fully dead party leads to game over.
 */
namespace WagonAdventure
{
    public class PelicansIslandScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "Pelicans are annoying.  * ran back to the wagon.  They quickly left the island and swam to the shore of the river.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The pelicans squawked.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they left the island without him, swimming on to the shore of the river.";
        public const int NUM_WAVES = 10;
        /// <summary>
        /// Kept as a field, as well as being added to Components, so CheckForWin can read its
        /// EnemiesLeft.
        /// </summary>
        private Pelicans flock;

        public PelicansIslandScene(Game game, EmigrantParty emigrantParty, PartyMember member)
            : base(game, emigrantParty, member)
        {
            Backdrop = new IslandBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            flock = new Pelicans(this);
            // Have a flock of pelicans attack
            Components.Add(flock);
        }

        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
                return;
            }
            else
            {
                // Formatting runs over the text twice, first through the party and then through
                // the member.
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);

                // Resets the party weapon to the wagon's default before moving on without the lost
                // member.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new MountainPassTransitionScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Both counts have to be zero; once that holds, every later call sets SwitchTo again.
            if (EnemyCharacters.Count == 0 && flock.EnemiesLeft == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                SwitchTo = new MessageScreen(Game, message, new MountainPassTransitionScene(Game, EmigrantParty));
            }
        }
    }
}
