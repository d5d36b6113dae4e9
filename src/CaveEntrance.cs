/*
 * Creates the cave entrance scenery by loading its sprite through the scene's content manager and
 * placing it on the middle background layer, where it moves with the scene's scrolling.
 */
namespace WagonAdventure
{
  using Microsoft.Xna.Framework;
  using Microsoft.Xna.Framework.Graphics;

  internal class CaveEntrance : BackgroundObject
  {
    public const string SPRITE = "Graphics/caveentrance";

    public CaveEntrance(ActionScene scene, Vector2 position)
      : base(
        scene,
        scene.Game.Content.Load<Texture2D>(CaveEntrance.SPRITE),
        position,
        BackgroundObjectLayer.MIDDLE)
    {
      this.ScrollWithScene = true;
    }
  }
}
