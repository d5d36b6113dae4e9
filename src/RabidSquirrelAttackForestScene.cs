using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    /// <summary>
    /// The Rabid Squirrels occurring while traveling through the Forest.
    /// </summary>
    public class RabidSquirrelAttackForestScene : OnFootScene {
        #region Constants
        /// <summary>
        /// Shown when the squirrels have been defeated.
        /// </summary>
        public const string TRANSITION_MESSAGE =
          "* ran back to the wagon.";

        /// <summary>
        /// Shown when the whole party is dead.
        /// </summary>
        public const string GAME_OVER_MESSAGE =
          "Their journey ended there.  The rabid squirrels ate *'s body.";

        /// <summary>
        /// Shown when the party member is lost but the party goes on.
        /// </summary>
        public const string MEMBER_LOST_MESSAGE =
            "When * did not return to the wagon they decided to carry on without him.";

        /// <summary>
        /// The probability a squirrel appears per tick.
        /// </summary>
        public const double SQUIRREL_P = .05;

        /// <summary>
        /// Total number of squirrels
        /// </summary>
        public const int NUM_SQUIRRELS = 10;
        #endregion

        #region Fields
        /// <summary>
        /// The squirrel swarm.
        /// </summary>
        private RabidSquirrelSwarm squirrels;
        #endregion

        #region Constructors
        /// <summary>
        /// Sets up the forest with a squirrel swarm and a powerup.
        /// </summary>
        public RabidSquirrelAttackForestScene(Game game,
            EmigrantParty emigrantParty, PartyMember partyMember)
            : base(game, emigrantParty, partyMember) {
            // The backdrop is set before the player is centred, so the centre uses the play area
            // as the backdrop leaves it.
            Backdrop = new ForestBackdrop(this);
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // powerups
            Components.Add(new Powerups(this, 1));

            // squirrels
            squirrels = new RabidSquirrelSwarm(this, SQUIRREL_P, NUM_SQUIRRELS);
            // The swarm is kept in a field as well as in Components because CheckForWin reads how
            // many squirrels are left to spawn.
            Components.Add(squirrels);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Handle game over or a party member lost.
        /// </summary>
        public override void GameOver() {
            // If anyone survives, the scene goes on without this member instead of ending the
            // game.
            if (EmigrantParty.AllDead) {
                // Only the lost member's name fills the "*" here, since no one is left to name the
                // party.
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message,
                    new GameOverScreen(Game));
            } else {
                // The party's names are filled in first and the member's after, so each call fills
                // its own "*" markers.
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The party goes back to the wagon's own weapon once the member is lost.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message,
                    new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        /// <summary>
        /// Win after defeating all enemies.
        /// </summary>
        public override void CheckForWin() {
            // Both counts must be zero: a squirrel still waiting to spawn keeps the fight going
            // even when the screen is empty.
            if (EnemyCharacters.Count == 0 && squirrels.EnemiesLeft == 0) {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The unlock screen comes first, then the message, then the next forest scene.
                SwitchTo = new SurvivalUnlockScreen(Game, "Hard to Bear",
                    new MessageScreen(Game, message,
                        new GoodDayForestScene(Game, EmigrantParty)));
            }
        }
        #endregion
    }
}
