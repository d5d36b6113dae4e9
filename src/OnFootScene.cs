namespace WagonAdventure
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    /// <summary>
    /// Represents the various Action-based expeditions, transitions and surroundings.
    /// </summary>
    public abstract class OnFootScene : ActionScene
    {
        // References.

        /// <summary>
        /// The party member that ventured out of the wagon.
        /// </summary>
        private PartyMember partyMember;

        /// <summary>
        /// Initializes the scene.
        /// </summary>
        /// <param name="game">The saved data to consider while updating this scene.</param>
        /// <param name="emigrantParty">The party on the expedition.</param>
        /// <param name="partyMember">The party member that ventured out of the wagon.</param>
        public OnFootScene(
            Game game,
            EmigrantParty emigrantParty,
            PartyMember partyMember)
            : base(game, emigrantParty)
        {
            // Every on-foot scene creates its own player sprite for the member who left the wagon.
            // Subclasses position it.
            PlayerCharacter = new EmigrantOnFoot(this, Vector2.Zero, partyMember);
            this.partyMember = partyMember;
        }

        public PartyMember PartyMember
        {
            get { return partyMember; }
        }

        public override void Update(ControlState state)
        {
            base.Update(state);
            // The highlight is set again on every tick after the base update, so the member stays
            // marked in the HUD while on foot.
            partyMember.Highlight = true;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            // The cast assumes PlayerCharacter is still the EmigrantOnFoot set in the constructor.
            // The cursor is hidden while the player is peaceful.
            if (!((EmigrantOnFoot)PlayerCharacter).Peaceful)
            {
                DrawCursor(spriteBatch);
            }
        }
    }
}
