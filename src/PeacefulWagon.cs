/*
 * Builds a player character that never moves. Update is empty, and Draw paints the wagon sprite,
 * its ox and the first party member seated on it. The sprites and offsets come from the party's
 * wagon type view when the object is constructed. Each offset is added to the wagon's top-left
 * corner.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// A wagon with the emigrants sitting quietly at the front.
    /// </summary>
    public class PeacefulWagon
        : PlayerCharacter
    {
        /// <summary>
        /// Draws the seated emigrant's face into the wagon picture.
        /// </summary>
        private SittingEmigrantRenderer emigrantRenderer;
        private Texture2D oxSprite;
        /// <summary>
        /// Offset of the seated emigrant from the wagon's top-left corner.
        /// </summary>
        private Vector2 emigrantPosition;
        private Vector2 oxPosition;

        public PeacefulWagon(ActionScene scene, Vector2 position)
            : base(
            scene, 
            scene.EmigrantParty.WagonType.View.Sprite,
            position)
        {
            // Uses the game's content manager to load the seated emigrant graphics.
            this.emigrantRenderer = new SittingEmigrantRenderer(this.Game.Content);
            // Sprite, ox offset and emigrant offset are copied from the view once, so later
            // changes to the wagon type do not reach this wagon.
            this.oxSprite = scene.EmigrantParty.WagonType.View.OxSprite;
            this.oxPosition = scene.EmigrantParty.WagonType.View.OxPosition;
            this.emigrantPosition = scene.EmigrantParty.WagonType.View.EmigrantPosition;
        }

        /// <summary>
        /// The base Update is not called, so input and velocity have no effect and the wagon stays
        /// where it was placed.
        /// </summary>
        public override void Update(ControlState state)
        {
            // Don't do anything!
        }

        /// <summary>
        /// Draws the wagon first, then the ox and then the emigrant, so later sprites paint over
        /// earlier ones.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draw the wagon.
            spriteBatch.Draw(
                this.Sprite, 
                this.Bounds.Min, 
                null, 
                Color.White);

            // Draw the ox.
            spriteBatch.Draw(this.oxSprite,
                this.Bounds.Min + this.oxPosition, 
                null,
                Color.White);

            // Draw the emigrant*.
            if (this.Scene.EmigrantParty.PartyMembers.Count > 0)
            {
                // Only the member at index 0 is drawn. The count check above skips drawing for an
                // empty party instead of indexing past the end.
                this.emigrantRenderer.Draw(
                    spriteBatch,
                    this.Bounds.Min + this.emigrantPosition,
                    this.Scene.EmigrantParty.PartyMembers[0].FaceNumber,
                    Color.White);
            }
        }
    }
}
