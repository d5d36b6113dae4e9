using Microsoft.Xna.Framework;

namespace WagonAdventure {
  /// <summary>
  /// Play scene in which the player drives the wagon.
  /// </summary>
  public abstract class WagonScene : ActionScene {
    public WagonScene(Game game, EmigrantParty emigrantParty)
                    : base(game, emigrantParty) {
      // Every wagon scene is driven by a Wagon, created at the origin; subclasses move it into
      // place.
      PlayerCharacter = new Wagon(this, Vector2.Zero);
    }
  }
}
