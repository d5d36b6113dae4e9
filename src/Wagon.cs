/*
 * Creates the player's wagon vehicle, whose appearance comes from the party's current wagon type.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class Wagon : Vehicle
    {
        /// <summary>
        /// The view is read when the wagon is built, so the wagon type must be set before
        /// construction.
        /// </summary>
        public Wagon(ActionScene scene, Vector2 position) :
            base(scene, position, scene.EmigrantParty.WagonType.View)
        {            
        }
    }
}
