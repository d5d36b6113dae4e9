/*
 * Defines a weapon powerup drawn with the dino egg sprite that carries its own DinoEggs weapon
 * instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  public class DinoEggPowerup: WeaponPowerup
  {
    public const string SPRITE = "Graphics/dinoeggpowerup";

    public DinoEggPowerup(ActionScene scene, Vector2 position):
      base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new DinoEggs(scene.Game, true))
    {
    }
  }
}
