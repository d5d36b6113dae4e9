/*
 * Defines a bear with speed 0.5 and three health points using the standard bear sprite; all
 * behaviour comes from Bear.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
  public class MediumBear: Bear
  {
    public const float SPEED = 0.5f;
    public const int HEALTH = 3;
    public const string SPRITE = "Graphics/bear";

    public MediumBear(ActionScene scene, Vector2 position): base(scene, position, scene.Game.Content.Load<Texture2D>(SPRITE), SPEED, HEALTH)
    {
    }
  }
}
