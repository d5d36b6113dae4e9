/*
 * Runs a timed wagon level on the plains in which a buffalo herd charges while the backdrop drifts
 * slowly left and powerups appear. Surviving the countdown adds a random number of days and leads
 * to the angry buffalo scene. Losing shows a game-over message.
 */
namespace WagonAdventure
{
  using Microsoft.Xna.Framework;

  public class HugeBuffaloHerdPlainsScene : WagonScene
  {
    public const string TRANSITION_MESSAGE = "Some angry buffalo charged the wagon.";

    public const string GAME_OVER_MESSAGE = "The party's journey ended there as the buffalo crushed the wreckage that was once their wagon.";

    public const float BUFFALO_P = 1;

    public const int TIME = 30;

    public const int MAX_DAYS = 10;

    private int counter;

    public HugeBuffaloHerdPlainsScene(Game game, EmigrantParty emigrantParty)
      : base(game, emigrantParty)
    {
      this.Backdrop = new PlainsBackdrop(this);
      this.PlayerCharacter.MoveCenterTo(
        new Vector2(
          (PlayArea.Min.X * (2 / 3.0f)) + (PlayArea.Max.X * (1 / 3.0f)),
          (PlayArea.Min.Y * (1 / 2.0f)) + (PlayArea.Max.Y * (1 / 2.0f))));

      this.Components.Add(new BuffaloHerd(this, BUFFALO_P));
      this.Components.Add(new Powerups(this, 3));

      this.ScrollingVelocity = new Vector2(-1.0f / 8, 0);
      this.counter = TIME * Game.TICKS_PER_SECOND;
    }

    public override void GameOver()
    {
      this.SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
    }

    public override void CheckForWin()
    {
      // The countdown drops by one on each CheckForWin call and stops at zero, so TIME seconds
      // pass if it is called once per tick. No enemy check is made, so only time decides the win.
      this.counter = System.Math.Max(this.counter - 1, 0);
      if (this.counter == 0)
      {
        this.EmigrantParty.Day += this.Game.Random.Next(MAX_DAYS) + 1;
        
        var text = "Day " + this.EmigrantParty.Day + "\n ";
        text += this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        this.SwitchTo = new MessageScreen(this.Game, text, new AngryBuffaloPlainsScene(this.Game, this.EmigrantParty));
      }
    }
  }
}
