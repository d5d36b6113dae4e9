using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  // RaftingScene where players steer the wagon through a zigzag of boulders.
  public class ZigZagFordingScene : RaftingScene
  {
    public const string GAME_OVER_MESSAGE = "The party's journey ended there with the wreckage of the wagon drifting down the river.";
    public const string TRANSITION_MESSAGE = "Finally they reached the other side of the river.";

    public ZigZagFordingScene(Game game, EmigrantParty emigrantParty)
      : base(game, emigrantParty)
    {
      Backdrop = new FordingBackdrop(this, false, false);

      // Starts at the left edge, vertically centred.
      PlayerCharacter.MoveTo(new Vector2(PlayArea.Min.X, PlayArea.Center.Y - PlayerCharacter.Bounds.Height / 2));

      // Boulder wall left of centre; leaving out 300 to 400 opens a gap to pass through.
      for (int y = 0; y < 600; y += 20)
      {
        // Leave a hole in the zigzag
        if (y < 300 || y >= 400)
          Components.Add(new FordingRiverBoulders(this, 600, y, 1, PlayArea.Center.X - 40));
      }
      // These two boulders sit between the walls, just either side of centre.
      Components.Add(new FordingRiverBoulders(this, 100, 0, 1, PlayArea.Center.X - 13.33f));
      Components.Add(new FordingRiverBoulders(this, 100, 50, 1, PlayArea.Center.X + 13.33f));
      // Boulder wall right of centre; its opening is at the top, where y is under 100, so the path
      // zigzags.
      for (int y = 0; y < 600; y += 20)
      {
        // Leave a hole in the zigzag
        if (y >= 100)
          Components.Add(new FordingRiverBoulders(this, 600, y, 1, PlayArea.Center.X + 40));
      }
    }

    // Go to the game over scene when the game is over
    public override void GameOver()
    {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
    }

    // Go to the win scene when the player has won
    public override void CheckForWin()
    {
      // The player can reach this screen by getting to the end of the zigzag
      if (PlayerCharacter.Bounds.Max.X == PlayArea.Max.X)
      {
        string message = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);

        SwitchTo = new MessageScreen(Game, message,
          new EndFordingScene(Game, EmigrantParty));
      }
    }
  }
}
