/*
 * Defines a pickup that carries a food amount in pounds and plays a short powerup sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class FoodPowerup : Powerup
    {
        public const string SOUND = "Sounds/minipowerup";

        /// <summary>
        /// Food amount granted on pickup, exposed read-only through Pounds.
        /// </summary>
        private int pounds;

        public FoodPowerup(ActionScene scene, Texture2D sprite, Vector2 position, int pounds) :
            base(scene, sprite, position, scene.Game.LoadSound(SOUND))
        {
            this.pounds = pounds;
        }

        public int Pounds
        {
            get { return pounds; }
        }
    }
}
