using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  // The power up that gives the glitch pistol weapon
  public class GlitchPistolPowerup : WeaponPowerup
  {
    public const string SPRITE = "Graphics/glitchpistolpowerup";

    public GlitchPistolPowerup(ActionScene scene, Vector2 position)
      : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position,
      new GlitchPistol(scene.Game, true))
    {
    }
  }
}
