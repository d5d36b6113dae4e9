/*
 * Runs a river-crossing raft scene against a single pirate boat, with three powerups. The raft
 * starts at the left edge, vertically centred. Once the enemy list is empty the fording ends, and
 * losing ends the game.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class PirateBoatFordingScene: RaftingScene
  {
    public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The pirates took their booty.";
    public const string TRANSITION_MESSAGE = "Finally they reached the other side of the river.";

    public PirateBoatFordingScene(Game game, EmigrantParty emigrantParty): base(game, emigrantParty)
    {
      Backdrop = new FordingBackdrop(this, false, false);
      PlayerCharacter.MoveTo(new Vector2(PlayArea.Min.X,
                                         PlayArea.Center.Y - PlayerCharacter.Bounds.Height/2));

      PirateBoat a = new PirateBoat(this, Vector2.Zero);
      // Places the boat's left edge three quarters of the way across the play area, vertically
      // centred using the boat's own height.
      a.MoveTo(new Vector2(PlayArea.Min.X*1/4f + PlayArea.Max.X*3/4f, PlayArea.Center.Y - a.Bounds.Height/2));
      EnemyCharacters.Add(a);

      Components.Add(new Powerups(this, powerups: 3)); 
    }

    public override void GameOver()
    {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
    }
    
    public override void CheckForWin()
    {
      if (EnemyCharacters.Count == 0)
      {
        string text = EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        SwitchTo = new MessageScreen(Game, text, new EndFordingScene(Game, EmigrantParty));
      }
    }
  }
}
