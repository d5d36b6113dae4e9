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
    public class RuinEntranceScene : OnFootScene
    {
        /// <summary>
        /// The message to display if the player loses.
        /// </summary>
        public const string GAME_OVER_MESSAGE =
            "Their journey ended there.";

        public const string MEMBER_LOST_MESSAGE = 
            "When * did not return to the wagon they decided to carry on without him.";
    
        /// <summary>
        /// Entrance for transition to next scene.
        /// </summary>
        private RuinEntrance entrance;

        /// <summary>
        /// Initializes the scene.
        /// </summary>
        /// <param name="game">The saved data to consider while updating this scene.</param>
        /// <param name="emigrantParty">The party on the expedition.</param>
        /// <param name="partyMember">The party member that ventured out of the wagon.</param>
        public RuinEntranceScene(
            Game game,
            EmigrantParty emigrantParty,
            PartyMember partyMember)
            : base(game, emigrantParty, partyMember)
        {
            Backdrop = new DesertBackdrop(this);

            // The player starts three quarters of the way down the play area, and the entrance
            // sits a quarter of the way down. With Min.Y 0 and Max.Y 600, that puts them at 450
            // and 150.
            PlayerCharacter.MoveCenterTo(
                new Vector2(PlayArea.Center.X, PlayArea.Min.Y * 1.0f / 4 + PlayArea.Max.Y * 3.0f / 4));

            entrance = new RuinEntrance(this, Vector2.Zero);
            entrance.MoveCenterTo(
                new Vector2(PlayArea.Center.X, PlayArea.Min.Y * 3.0f / 4 + PlayArea.Max.Y * 1.0f / 4));
            // The entrance is added as a background object, so it is drawn and pruned like
            // scenery, and CheckForWin tests it by reference.
            BackgroundObjects.Add(entrance);
        }

        /// <summary>
        /// Sets up the transition to game over.
        /// </summary>
        public override void GameOver()
        {
            if (EmigrantParty.AllDead)
            {
                string message = PartyMember.FormatMessage(GAME_OVER_MESSAGE);
                SwitchTo = new MessageScreen(Game, message, new GameOverScreen(Game));
            }
            else
            {
                string message = EmigrantParty.FormatMessage(MEMBER_LOST_MESSAGE);
                message = PartyMember.FormatMessage(message);
                EmigrantParty.Weapon = EmigrantParty.WagonType.Weapon;
                SwitchTo = new MessageScreen(Game, message, new PostOnFootDesertTransitionScene(Game, EmigrantParty));
            }
        }

        /// <summary>
        /// Sets up the transition into the ruin when the player reaches the entrance.
        /// </summary>
        public override void CheckForWin()
        {
            // Simple rectangle overlap with the entrance is enough to move the same member into
            // the ruin.
            if (PlayerCharacter.Bounds.Intersects(entrance.Bounds))
            {
                SwitchTo = new DarkRuinScene(Game, EmigrantParty, PartyMember);
            }
        }
    }
}
