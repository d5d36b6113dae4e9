/*
 * Runs a slowly scrolling orbital wagon scene against one satellite, with three powerups. Once the
 * enemy list is empty, the day count advances by one to ten days and the wagon moves to the space
 * falling scene. Losing ends the game.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class SatelliteLowEarthOrbitScene: WagonScene
  {
    public const string TRANSITION_MESSAGE = "The wagon fell out of orbit.";
    public const string GAME_OVER_MESSAGE = "The party's journey ended there with the parts of the wagon slowly orbiting Earth.";

    public const int MAX_DAYS = 10;

    public SatelliteLowEarthOrbitScene(Game game, EmigrantParty emigrantParty): base(game, emigrantParty)
    {
      Backdrop = new LowEarthOrbitBackdrop(this);
      // The wagon's centre sits one third of the way across and the satellite's three quarters
      // across, both halfway down.
      PlayerCharacter.MoveCenterTo(new Vector2(PlayArea.Min.X*2/3f + PlayArea.Max.X*1/3f, PlayArea.Min.Y*1/2f + PlayArea.Max.Y*1/2f));

      ScrollingVelocity = new Vector2(-0.25f, 0);

      Components.Add(new Powerups(this, powerups: 3)); 

      Satellite satellite = new Satellite(this, Vector2.Zero);
      satellite.MoveCenterTo(new Vector2(PlayArea.Min.X*1/4f + PlayArea.Max.X*3/4f, PlayArea.Min.Y*1/2f + PlayArea.Max.Y*1/2f));
      EnemyCharacters.Add(satellite);
    }

    public override void GameOver()
    {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE, new GameOverScreen(Game));
    }
    
    public override void CheckForWin()
    {
      if (EnemyCharacters.Count == 0)
      {
        // Next(10)+1 adds 1 to 10 days, so from day 40 the message reads anything from "Day 41" to
        // "Day 50".
        EmigrantParty.Day += Game.Random.Next(MAX_DAYS)+1;
        string text = "Day " + EmigrantParty.Day + "\n ";
        text += EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        SwitchTo = new MessageScreen(Game, text, new SpaceFallingScene(Game, EmigrantParty));
      }
    }
  }
}
