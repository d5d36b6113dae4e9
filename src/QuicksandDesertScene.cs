using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  // Any scene where one of the emigrants is stuck in the quicksand
  public abstract class QuicksandDesertScene : OnFootScene
  {
    public QuicksandDesertScene(Game game, EmigrantParty emigrantParty,
      PartyMember partyMember)
      : base(game, emigrantParty, partyMember)
    {
      // Replaces the player character built by the base constructor with one stuck in quicksand.
      PlayerCharacter = new EmigrantInQuickSand(this, Vector2.Zero,
        partyMember);

      Backdrop = new DesertBackdrop(this);

      // Centred after the backdrop is set, using the play area of this scene.
      PlayerCharacter.MoveCenterTo(PlayArea.Center);
    }
  }
}
