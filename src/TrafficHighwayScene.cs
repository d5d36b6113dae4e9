/*
 * Runs a timed highway wagon level with traffic and powerups while the scene scrolls left.
 * Surviving the countdown shows the party-formatted transition message and moves to
 * CopCarAttackHighwayScene. Losing shows a game-over message.
 */
namespace WagonAdventure
{
  using Microsoft.Xna.Framework;

  public class TrafficHighwayScene : WagonScene
  {
    public const string TRANSITION_MESSAGE = "Some men in a black and white metal wagon tried to get them to pull to the side of the trail.  They suspected the men were bandits so they continued down the trail.";

    public const string GAME_OVER_MESSAGE = "The party's journey ended there.  Their remains were crushed under the wheels of the metal wagons.";

    public const float TRAFFIC_P = 0.10f;

    public const int TIME = 15;

    private int counter;

    public TrafficHighwayScene(Game game, EmigrantParty emigrantParty)
      : base(game, emigrantParty)
    {
      this.Backdrop = new HighwayBackdrop(this);
      this.PlayerCharacter.MoveCenterTo(
        new Vector2(
          (PlayArea.Min.X * (2 / 3.0f)) + (PlayArea.Max.X * (1 / 3.0f)),
          (PlayArea.Min.Y * (1 / 2.0f)) + (PlayArea.Max.Y * (1 / 2.0f))));

      this.Components.Add(new Traffic(this, TRAFFIC_P));
      this.Components.Add(new Powerups(this, 3));
      this.ScrollingVelocity = new Vector2(-1, 0);
      this.counter = TIME * Game.TICKS_PER_SECOND;
    }

    public override void GameOver()
    {
      this.SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
    }

    public override void CheckForWin()
    {
      // Counts down one per CheckForWin call and stops at zero. Only time matters; enemies left on
      // screen do not block the switch.
      this.counter = System.Math.Max(this.counter - 1, 0);
      if (this.counter == 0)
      {
        // Unlike the other timed scenes, this one adds no day before its transition.
        var message = this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        this.SwitchTo = new MessageScreen(this.Game, message, new CopCarAttackHighwayScene(this.Game, this.EmigrantParty));
      }
    }
  }
}
