/*
 * Runs a night mountain-pass fight in which the player drives a drunken wagon against a fixed
 * number of waves of mounted pistol bandits, with powerups available. Once every wave has been
 * spawned and cleared, the party gains one day and moves on to the falling scene. Losing shows a
 * game-over message.
 */
namespace WagonAdventure
{
  using System.Linq;

  using Microsoft.Xna.Framework;

  public class DrunkBanditAttackMountainPassScene : WagonScene
  {
    public const string GAME_OVER_MESSAGE = "The party's journey ended there.  The bandits took the alcohol and supplies.";

    public const string TRANSITION_MESSAGE = "After a long night of vomiting, they felt awful and accidentally drove off a cliff.";

    public const int NUM_WAVES = 6;

    private PistolBanditsOnHorses bandits;

    public DrunkBanditAttackMountainPassScene(Game game, EmigrantParty emigrantParty)
      : base(game, emigrantParty)
    {
      this.Backdrop = new NightMountainPassBackdrop(this);
      this.PlayerCharacter = new DrunkenWagon(this, Vector2.Zero);
      // Starts the wagon one third of the way across the play area and halfway down; for example,
      // an X range of 0 to 900 gives 300.
      this.PlayerCharacter.MoveCenterTo(
        new Vector2(
          (PlayArea.Min.X * (2 / 3.0f)) + (PlayArea.Max.X * (1 / 3.0f)),
          (PlayArea.Min.Y * (1 / 2.0f)) + (PlayArea.Max.Y * (1 / 2.0f))));

      this.Components.Add(new Powerups(this, 3));
      this.ScrollingVelocity = new Vector2(-2, 0);

      this.bandits = new PistolBanditsOnHorses(this, NUM_WAVES, false);
      this.Components.Add(this.bandits);
    }

    public override void GameOver()
    {
      this.SwitchTo = new MessageScreen(this.Game, GAME_OVER_MESSAGE, new GameOverScreen(this.Game));
    }

    public override void CheckForWin()
    {
      // Both checks are needed, because there can be a gap between waves with no bandit on screen
      // while more waves remain.
      if (this.EnemyCharacters.Count(c => c is PistolBanditOnHorse) == 0 && this.bandits.WavesLeft == 0)
      {
        this.EmigrantParty.Day += 1;
        
        var text = "Day " + this.EmigrantParty.Day + "\n ";
        text += this.EmigrantParty.FormatMessage(TRANSITION_MESSAGE);
        this.SwitchTo = new MessageScreen(this.Game, text, new IntroFallingScene(this.Game, this.EmigrantParty));
      }
    }
  }
}
