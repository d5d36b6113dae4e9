namespace WagonAdventure
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    /// <summary>
    /// Represents the gameplay in the game world.
    /// </summary>
    public class BearFamilyAmbushForestScene : OnFootScene
    {
        // Text.
        /// <summary>
        /// The message to display when the player survives the bears.
        /// </summary>
        public const string TRANSITION_MESSAGE = "* ran back to the wagon.";

        /// <summary>
        /// The message to display if the player loses.
        /// </summary>
        public const string GAME_OVER_MESSAGE =
            "Their journey ended there.  The bears played with *'s corpse as the " +
            "sun set.";

        public const string MEMBER_LOST_MESSAGE =
            "When * did not return to the wagon they decided to carry on without him.";
    
        // Consts.

        /// <summary>
        /// Probability used by the bears component.
        /// </summary>
        public const double BEAR_P = 0.025;

        /// <summary>
        /// Number of bears.
        /// </summary>
        public const int NUM_BEARS = 10;

        // Enemies.
        /// <summary>
        /// Enemies.
        /// </summary>
        private Bears bears;

        /// <summary>
        /// Initializes the scene.
        /// </summary>
        /// <param name="game">The saved data to consider while updating this scene.</param>
        /// <param name="emigrantParty">The party on the expedition.</param>
        /// <param name="partyMember">The party member that ventured out of the wagon.</param>
        public BearFamilyAmbushForestScene(
            Game game,
            EmigrantParty emigrantParty,
            PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new ForestBackdrop(this);

            // The play area is already set by the base constructor, so centering here is valid.
            PlayerCharacter.MoveCenterTo(PlayArea.Center);

            // Components update before collisions each tick, and this spawner adds power-ups
            // during play.
            Components.Add(new Powerups(this, 1));

            bears = new Bears(this, BEAR_P, NUM_BEARS);
            Components.Add(bears);
        }

        /// <summary>
        /// Sets up the transition to game over.
        /// </summary>
        public override void GameOver()
        {
            // GameOver is only reached after the on-foot member dies. If others survive, the
            // journey goes on without that member.
            if (EmigrantParty.AllDead)
            {
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The party falls back to the wagon's own weapon, because the weapon the lost
                // member carried is gone.
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new GoodDayForestScene(Game, EmigrantParty));
            }
        }

        /// <summary>
        /// Sets up the transition to the good day scene.
        /// </summary>
        public override void CheckForWin()
        {
            // Both counts have to be zero, so a win waits until every bear has been spawned and
            // every one on screen is gone.
            if (EnemyCharacters.Count == 0 && bears.EnemiesLeft == 0)
            {
                string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
                message = PartyMember.FormatMessage(message);
                // The win goes through an unlock screen, then a message, then the next stage.
                // Because the win is checked every tick, this chain is rebuilt each tick until the
                // switch happens.
                SwitchTo = new SurvivalUnlockScreen(Game, "Hard to Bear", new MessageScreen(Game, message, new GoodDayForestScene(Game, EmigrantParty)));
            }
        }
    }
}
