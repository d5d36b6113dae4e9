/*
 * Runs an endless night-time on-foot survival mode on the plains with unlimited powerups. Zombie,
 * zombie turkey and zombie buffalo spawners raise their rates every fifteen seconds up to their
 * caps, and an endless angry buffalo herd keeps arriving. Angry buffalo also damage any other
 * enemy they overlap. There is no win condition; on death the survival counter goes to the high
 * score screen with a fresh scene for a retry.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
  public class PlainsSurvivalScene: OnFootScene
  {
    public const string SONG = "SurvivalTheme";
    public const string TITLE = "Pain on the Plain";

    public const int INCREASE_ZOMBIES_TIME = 15;
    public const double INITIAL_ZOMBIE_P = 0.01;
    public const double MAX_ZOMBIE_P     = 0.05;
    public const double ZOMBIE_P_INCREMENT = 0.005;

    public const double INITIAL_ZOMBIE_BUFFALO_P = 0.001;
    public const double MAX_ZOMBIE_BUFFALO_P = 0.005;
    public const double ZOMBIE_BUFFALO_P_INCREMENT = 0.0005;

    public const double INITIAL_ZOMBIE_TURKEY_P = 0.001;
    public const double MAX_ZOMBIE_TURKEY_P = 0.005;
    public const double ZOMBIE_TURKEY_P_INCREMENT = 0.0005;

    public const double BUFFALO_P = 0.0015;

    private Zombies zombies;
    private ZombieTurkeys zombieTurkeys;
    private ZombieBuffalos zombieBuffalos;
    private AngryBuffaloHerd buffalos;

    private int increaseCounter;

    private SurvivalModeCounter counter;

    public PlainsSurvivalScene(Game game): this(game, EmigrantParty.RandomSingleton(game))
    {
    }

    public PlainsSurvivalScene(Game game, EmigrantParty party): base(game, party, party.PartyMembers[0])
    {
      Backdrop = new NightPlainsBackdrop(this);
      PlayerCharacter.MoveCenterTo(PlayArea.Center);

      Components.Add(new Powerups(this, WagonAdventure.Powerups.INFINITE));

      zombies = new Zombies(this, INITIAL_ZOMBIE_P, SwarmingEnemySpawner.INFINITE);
      Components.Add(zombies);

      zombieTurkeys = new ZombieTurkeys(this, INITIAL_ZOMBIE_TURKEY_P, SwarmingEnemySpawner.INFINITE);
      Components.Add(zombieTurkeys);

      zombieBuffalos = new ZombieBuffalos(this, INITIAL_ZOMBIE_BUFFALO_P, SwarmingEnemySpawner.INFINITE);
      Components.Add(zombieBuffalos);

      // The herd has no wave limit and a 0.0015 rate, so it keeps coming for the whole run.
      buffalos = new AngryBuffaloHerd(this, AngryBuffaloHerd.INFINITE, BUFFALO_P);
      Components.Add(buffalos);

      counter = new SurvivalModeCounter(this, Vector2.Zero);
      counter.MoveCenterTo(new Vector2(Game.TitleSafeArea.Center.X, Game.TitleSafeArea.Max.Y - counter.Bounds.Height/2));
      BackgroundObjects.Add(counter);      

      increaseCounter = INCREASE_ZOMBIES_TIME * Game.TICKS_PER_SECOND;

      Song = SONG;
    }

    public override void Update(ControlState state)
    {
      // Unlike the forest mode, this countdown reloads every fifteen seconds regardless, and each
      // spawner is raised only while it is below its own cap.
      increaseCounter = System.Math.Max(increaseCounter-1, 0);
      if (increaseCounter == 0)
      {
        increaseCounter = INCREASE_ZOMBIES_TIME * Game.TICKS_PER_SECOND;
        // Zombies go from 0.01 in steps of 0.005 to about 0.05. Turkeys and zombie buffalo go from
        // 0.001 in steps of 0.0005 to about 0.005.
        if (zombies.EnemyP < MAX_ZOMBIE_P)
          zombies.EnemyP += ZOMBIE_P_INCREMENT;
        if (zombieTurkeys.EnemyP < MAX_ZOMBIE_TURKEY_P)
          zombieTurkeys.EnemyP += ZOMBIE_TURKEY_P_INCREMENT;
        if (zombieBuffalos.EnemyP < MAX_ZOMBIE_BUFFALO_P)
          zombieBuffalos.EnemyP += ZOMBIE_BUFFALO_P_INCREMENT;          
      }

      base.Update(state);

      // Runs after base.Update. Every live angry buffalo damages each other live enemy it
      // overlaps, other buffalo included, once per update for as long as they overlap.
      foreach (EnemyCharacter a in EnemyCharacters)
        if (a is AngryBuffalo && !a.Remove)
          foreach (EnemyCharacter b in EnemyCharacters)
            if (a != b && !b.Remove)
              if (a.Bounds.Intersects(b.Bounds))
                b.DamageHealth(DamageType.NORMAL);

      ActionScene.RemoveObjects(EnemyCharacters, Game.DisplayArea);
    }

    public override void GameOver()
    {
      // A new PlainsSurvivalScene is built so a retry starts again from the initial rates.
      SwitchTo = new SurvivalNewHighScoreScreen(Game, TITLE, new PlainsSurvivalScene(Game), counter.Counter);
    }    

    public override void CheckForWin()
    {
    }
  }
}
