/*
 * Runs a night on-foot stage where one party member fights a fixed number of zombies and zombie
 * buffalo, with powerups available. Winning needs the screen to be clear and both spawners to be
 * exhausted. It leads through a survival unlock screen and a message to the plains. Losing ends
 * the game only when the whole party is dead. Otherwise the member is left behind, the party's
 * weapon resets and play continues on the plains.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class ZombieBuffaloAttackNightPlainsScene : OnFootScene
    {
        public const string TRANSITION_MESSAGE = "* couldn't believe what had happened or that he had survived.";
        public const string GAME_OVER_MESSAGE = "Their journey ended there.  The zombie buffalos peacefully grazed on the bodies.";
        public const string MEMBER_LOST_MESSAGE = "When * did not return to the wagon they decided to carry on without him.";

        public const double ZOMBIE_P = 0.04;
        public const int NUM_ZOMBIES = 32;

        public const double ZOMBIE_BUFFALO_P = 0.01;
        public const int NUM_ZOMBIE_BUFFALO = 8;

        /// <summary>
        /// Both spawners are kept so CheckForWin can tell when every enemy has been released.
        /// </summary>
        private Zombies zombies;
        private SwarmingEnemySpawner buffalos;

        public ZombieBuffaloAttackNightPlainsScene(Game game, EmigrantParty emigrantParty, PartyMember partyMember) :
            base(game, emigrantParty, partyMember)
        {
            Backdrop = new NightPlainsBackdrop(this);

            // Starts the player at the centre of the play area.
            PlayerCharacter.MoveCenterTo(PlayArea.Center);
            
            Components.Add(new Powerups(this, 3));
            zombies = new Zombies(this, ZOMBIE_P, NUM_ZOMBIES);
            Components.Add(zombies);
            buffalos = new ZombieBuffalos(this, ZOMBIE_BUFFALO_P, NUM_ZOMBIE_BUFFALO);
            Components.Add(buffalos);
        }

        public override void GameOver()
        {
            string message;

            // This stage's loss covers one member on foot. The game ends only if nobody in the
            // party survives.
            if (EmigrantParty.AllDead)
            {
                message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);

                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));            
            }
            else
            {
                message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                // Formatting twice fills in placeholders for both the party and the member.
                message = PartyMember.FormatMessage(message);

                // The weapon the lost member carried is replaced by the wagon type's default
                // weapon.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;

                SwitchTo = new MessageScreen(Game, message, 
                    new GoodDayPlainsScene(Game, EmigrantParty));
            }
        }

        public override void CheckForWin()
        {
            // Counts every enemy on screen, whatever its type, plus the enemies each spawner has
            // not yet released.
            if (EnemyCharacters.Count == 0 && zombies.EnemiesLeft == 0 && buffalos.EnemiesLeft == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);

                // The unlock screen leads to the survival message, which then leads into the
                // plains stage.
                SwitchTo = 
                    new SurvivalUnlockScreen(Game, "Pain on the Plain", 
                    new MessageScreen(Game, message, new GoodDayPlainsScene(Game, EmigrantParty)));
            }
        }
    }
}
