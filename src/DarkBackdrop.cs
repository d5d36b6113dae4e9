/*
 * A backdrop that makes the whole display the play area and adds one Darkness object at the origin
 * to the scene's background. Drawing is left to the base class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class DarkBackdrop : Backdrop {

        public DarkBackdrop(ActionScene scene) : base(scene) {

            // Set the play area
            Scene.PlayArea = Game.DisplayArea;

            // Create the darkness
            Scene.BackgroundObjects.Add(new Darkness(Scene, Vector2.Zero));

        }

        public override void Draw(SpriteBatch spriteBatch) {

            base.Draw(spriteBatch);

        }

    }
}
