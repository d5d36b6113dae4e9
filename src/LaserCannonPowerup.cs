/*
 * A weapon powerup drawn with the laser cannon powerup sprite that hands out a new LaserCannon.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class LaserCannonPowerup: WeaponPowerup
    {
        public const String SPRITE = "Graphics/lasercannonpowerup";

        /// <summary>
        /// The sprite is loaded through the content manager when the powerup is created. A new
        /// LaserCannon is built for each powerup.
        /// </summary>
        public LaserCannonPowerup(ActionScene scene, Vector2 position): base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new LaserCannon(scene.Game, true))
        {
        }
    }
}
