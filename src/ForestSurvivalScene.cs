/*
 * Runs an endless on-foot forest survival mode with unlimited powerups, hunting critters and rare
 * rabid squirrel swarms. An unlimited bear spawner raises its spawn rate every fifteen seconds up
 * to a cap. The scene has no win condition; on death the survival counter goes to the high score
 * screen along with a fresh scene for a retry.
 */
using System;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class ForestSurvivalScene: OnFootScene
  {
    public const string SONG = "SurvivalTheme";
    public const string TITLE = "Hard to Bear";

    public const double CRITTER_P = 0.01;
    public const double INITIAL_BEAR_P = 0.005;
    public const double MAX_BEAR_P = 0.015;
    public const double BEAR_P_INCREMENT = 0.00125;
    public const double SQUIRREL_SWARM_P = 0.0005;

    public const int INCREASE_BEARS_TIME = 15;
    public const double SQUIRREL_P = 0.025;
    public const int NUM_SQUIRRELS = 10;

    private Bears bears;

    private int increaseCounter;

    private SurvivalModeCounter counter;

    /// <summary>
    /// With no party given, a random singleton party is used and its first member plays.
    /// </summary>
    public ForestSurvivalScene(Game game): this(game, EmigrantParty.RandomSingleton(game))
    {
    }

    public ForestSurvivalScene(Game game, EmigrantParty party): base(game, party, party.PartyMembers[0])
    {
      Backdrop = new ForestBackdrop(this);
      PlayerCharacter.MoveCenterTo(PlayArea.Center);

      Components.Add(new Powerups(this, WagonAdventure.Powerups.INFINITE));

      bears = new Bears(this, INITIAL_BEAR_P, SwarmingEnemySpawner.INFINITE);
      Components.Add(bears);
      Components.Add(new HuntingCritters(this, CRITTER_P));

      counter = new SurvivalModeCounter(this, Vector2.Zero);
      counter.MoveCenterTo(new Vector2(Game.TitleSafeArea.Center.X, Game.TitleSafeArea.Max.Y - counter.Bounds.Height/2));
      BackgroundObjects.Add(counter);      

      increaseCounter = INCREASE_BEARS_TIME * Game.TICKS_PER_SECOND;

      Song = SONG;
    }

    public override void Update(ControlState state)
    {
      // When the countdown reaches zero and the rate is below the cap, the countdown reloads and
      // the bear rate rises. At the cap the countdown stays at zero and nothing more changes.
      increaseCounter = System.Math.Max(increaseCounter-1, 0);
      if (increaseCounter == 0 &&
          bears.EnemyP < MAX_BEAR_P)
      {
        increaseCounter = INCREASE_BEARS_TIME * Game.TICKS_PER_SECOND;
        // Starting from 0.005, steps of 0.00125 bring the rate up to about 0.015.
        bears.EnemyP += BEAR_P_INCREMENT;
      }
 
      // Each update has a 0.0005 chance of adding a new swarm of ten squirrels, on top of any
      // swarms already present.
      if (Game.Random.NextDouble() < SQUIRREL_SWARM_P)
        Components.Add(new RabidSquirrelSwarm(this, SQUIRREL_P, NUM_SQUIRRELS));

      base.Update(state);
    }

    public override void GameOver()
    {
      // A new ForestSurvivalScene is built so a retry starts again from the initial rates.
      SwitchTo = new SurvivalNewHighScoreScreen(Game, TITLE, new ForestSurvivalScene(Game), counter.Counter);
    }    

    public override void CheckForWin()
    {
    }
  }
}
