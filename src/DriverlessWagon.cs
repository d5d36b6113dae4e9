/*
 * A player character drawn as the party's wagon with its ox sprite, both taken from the wagon
 * type's view. It ignores all control input.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class DriverlessWagon : PlayerCharacter {

        private Texture2D oxSprite;
        private Vector2 oxPosition;

        public DriverlessWagon(ActionScene scene, Vector2 position) : base(scene, scene.EmigrantParty.WagonType.View.Sprite, position) {

            oxSprite = scene.EmigrantParty.WagonType.View.OxSprite;
            oxPosition = scene.EmigrantParty.WagonType.View.OxPosition;

        }

        /// <summary>
        /// The empty override never calls the base update, so the wagon neither moves nor reacts to
        /// input.
        /// </summary>
        public override void Update(ControlState state) {

            // Do nothing
        }

        /// <summary>
        /// The ox is drawn after the wagon so it lands on top, offset by oxPosition from the
        /// wagon's top-left corner.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch) {

            // Wagon
            spriteBatch.Draw(Sprite, Bounds.Min, null, Color.White);

            // Ox
            spriteBatch.Draw(oxSprite, Bounds.Min+oxPosition, null, Color.White);

        }

    }
}
