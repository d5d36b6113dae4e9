/*
 * A player character drawn as a wheelless wagon with its ox and, when the party has members, the
 * first member seated on it. The constructor takes the wagon sprite from the wagon type's
 * WheellessView. It takes the ox sprite and both offsets from the regular View.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure {
    public class WheellessWagon : PlayerCharacter {
        #region Fields

        private SittingEmigrantRenderer emigrantRenderer;
        private Texture2D oxSprite;
        private Vector2 emigrantPosition;
        private Vector2 oxPosition;

        #endregion

        #region Initialization

        public WheellessWagon(ActionScene scene, Vector2 position) :
                base(scene, scene.EmigrantParty.WagonType.WheellessView.Sprite, position) {
            // Setup the emigrant renderer
            emigrantRenderer = new SittingEmigrantRenderer(this.Game.Content);

            // Load ox sprites
            oxSprite = scene.EmigrantParty.WagonType.View.OxSprite;
            oxPosition = scene.EmigrantParty.WagonType.View.OxPosition;
            emigrantPosition = scene.EmigrantParty.WagonType.View.EmigrantPosition;
        }

        #endregion
        #region Updating

        /// <summary>
        /// An empty override that does not call base.Update, so the wagon does nothing each frame
        /// in response to state.
        /// </summary>
        public override void Update(ControlState state) {
        }

        #endregion
        #region Drawing

        public override void Draw(SpriteBatch spriteBatch) {
            // Draw wagon
            spriteBatch.Draw(this.Sprite, Bounds.Min, null, Color.White);

            // Draw ox
            spriteBatch.Draw(oxSprite, Bounds.Min + oxPosition, null, Color.White);

            // Draw emigrant
            if (this.Scene.EmigrantParty.PartyMembers.Count > 0) {
                // The ox and emigrant offsets are added to the wagon's top-left corner. The
                // emigrant uses the first party member's FaceNumber and is skipped when the party
                // is empty.
                emigrantRenderer.Draw(spriteBatch, Bounds.Min + emigrantPosition,
                    this.Scene.EmigrantParty.PartyMembers[0].FaceNumber, Color.White);
            }
        }

        #endregion
    }
}
