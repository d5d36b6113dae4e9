/*
 * Drives an endless shuffled run through the game's challenge scenes with one random party. A
 * shuffled list of scene numbers is walked in order, and each number builds a scene wrapped in a
 * day-numbered message screen. Update passes input and drawing to whichever scene is current. When
 * that scene asks to switch, Update enters the scene behind a message, ends the run on a
 * high-score screen once the whole party is dead, or draws the next number. The soundtrack is a
 * shuffled song list that moves on at scene changes once its timer has run out.
 */
namespace WagonAdventure
{
  using System.Collections.Generic;

  using Microsoft.Xna.Framework.Graphics;

  public class ShuffleMode : Scene
  {
    /// <summary>
    /// Seconds a song should play before a scene change may start another one; the value is
    /// converted to ticks when the timer is reset.
    /// </summary>
    public const int TIME_PER_SONG = 2 * 60;
    /// <summary>
    /// Number of scene numbers shuffled, 0 through 71. It has to match the cases in SwitchScenes,
    /// where 71 falls to the default.
    /// </summary>
    public const int NUMBER_SCENES = 72;

    public static readonly string[] SONGS =
      {
        "ForestTheme",
        "PlainsTheme",
        "DesertTheme",
        "MountainPassTheme",
        "RaftingTheme"
      };

    /// <summary>
    /// The same party object is handed to every scene built in this run, so its state carries
    /// across scenes.
    /// </summary>
    private EmigrantParty party;

    private Scene currentScene;

    /// <summary>
    /// Days survived in this run. This count is kept here rather than read from the party's own
    /// Day, which single scenes also change, and it is the value passed to the high-score screen.
    /// </summary>
    private int day;

    private List<string> songs;

    /// <summary>
    /// Starts at -1 so that the first increment plays the first shuffled song.
    /// </summary>
    private int songIndex;

    private int songChangeTimer;

    /// <summary>
    /// Shuffled order of scene numbers; sceneIndex starts at -1 for the same reason as songIndex.
    /// </summary>
    private List<int> scenes;

    private int sceneIndex;

    public ShuffleMode(Game game)
      : base(game)
    {
      this.party = EmigrantParty.Random(game);
      this.day = 0;
      this.songs = new List<string>();
      foreach (var song in ShuffleMode.SONGS)
      {
        this.songs.Add(song);
      }

      // SONGS is copied before shuffling, so the shared static array keeps its order.
      this.Game.Random.Shuffle(this.songs);
      this.songIndex = -1;
      this.songChangeTimer = 0;

      this.scenes = new List<int>();
      for (var i = 0; i < NUMBER_SCENES; i++)
      {
        this.scenes.Add(i);
      }

      // Shuffled once here; the order then stays fixed for the whole run.
      this.Game.Random.Shuffle(this.scenes);
      this.sceneIndex = -1;
      // Picks the first scene. Because songChangeTimer is zero at this point, this call also
      // starts the first song.
      this.SwitchScenes();
    }

    /// <summary>
    /// Whichever scene is running now, whether a message screen or a level.
    /// </summary>
    public Scene CurrentScene
    {
      get
      {
        return this.currentScene;
      }
    }

    public EmigrantParty EmigrantParty
    {
      get
      {
        return this.party;
      }
    }

    public override void Update(ControlState state)
    {
      // Ticks the song timer down, stopping at zero until SwitchScenes resets it.
      this.songChangeTimer = System.Math.Max(this.songChangeTimer - 1, 0);
      base.Update(state);
      // A message screen that asks to leave is replaced by its own SwitchTo target, so the scene
      // it introduced starts playing.
      if (this.currentScene.SwitchTo != null && this.currentScene is MessageScreen)
      {
        this.currentScene = this.currentScene.SwitchTo;
      }
      else if (this.currentScene.SwitchTo != null && this.party.AllDead)
      {
        // Any other scene that asks to leave ends the run only once no party member is alive, and
        // the run's day count goes to the high-score screen.
        this.SwitchTo = new ShuffleNewHighScoreScreen(this.Game, this.day);
      }
      else if (this.currentScene.SwitchTo != null)
      {
        // In every other case the scene's own SwitchTo target, such as a story follow-up or a
        // game-over screen, matters only for being non-null. It is ignored and a fresh shuffled
        // scene is chosen.
        this.SwitchScenes();
      }

      // Runs after any switch above, so a newly chosen screen gets its first update in the same
      // tick.
      this.currentScene.Update(state);
    }

    public override void Draw(SpriteBatch spriteBatch)
    {
      base.Draw(spriteBatch);
      // The mode's own drawing comes first, and the current scene is drawn on top of it.
      this.currentScene.Draw(spriteBatch);
    }

    /// <summary>
    /// Advances the run's day and puts a "Day N" heading above the scene's short description,
    /// formatted by the party, before the wagon scene; on the third scene the text begins with Day
    /// 3.
    /// </summary>
    private void SwitchToWagonScene(string message, Scene scene)
    {
      this.day++;
      message = "Day " + this.day + "\n " + message;
      this.currentScene = new MessageScreen(this.Game, this.party.FormatMessage(message), scene);
    }

    /// <summary>
    /// Works like SwitchToWagonScene, but the text is also formatted by the member who will be on
    /// foot.
    /// </summary>
    private void SwitchToOnFootScene(string message, Scene scene, PartyMember member)
    {
      this.day++;
      message = "Day " + this.day + "\n " + message;
      message = this.party.FormatMessage(message);
      message = member.FormatMessage(message);
      this.currentScene = new MessageScreen(this.Game, message, scene);
    }

    /// <summary>
    /// Draws the next scene number and builds its scene. The scene is constructed right away, so
    /// its constructor runs before its introduction is shown.
    /// </summary>
    private void SwitchScenes()
    {
      // Picked even for wagon scenes, where it goes unused.
      var randomMember = this.party.RandomAliveMember();
      this.sceneIndex++;
      // Wraps back to the start after all 72 numbers and replays the same shuffled order rather
      // than reshuffling.
      this.sceneIndex %= this.scenes.Count;
      // Each number maps to one scene and a short description of its hazards; several numbers
      // share a description, such as the fording scenes, which all read Boulders.
      switch (this.scenes[this.sceneIndex])
      {
        case 0:
          this.SwitchToWagonScene("Bees.", new BeeSwarmForestScene(this.Game, this.party));
          break;
        case 1:
          this.SwitchToWagonScene("Boulders.", new DashFordingScene(this.Game, this.party));
          break;
        case 2:
          this.SwitchToWagonScene("Boulders.", new EasyFordingScene(this.Game, this.party));
          break;
        case 3:
          this.SwitchToWagonScene("Boulders.", new PhaseFordingScene(this.Game, this.party));
          break;
        case 4:
          // Passes false to the squeeze scene's extra parameter; the other fording scenes take no
          // such argument.
          this.SwitchToWagonScene("Boulders.", new SqueezeFordingScene(this.Game, this.party, false));
          break;
        case 5:
          this.SwitchToWagonScene("Boulders.", new ZigZagFordingScene(this.Game, this.party));
          break;
        case 6:
          this.SwitchToWagonScene("Scorpions and snakes.", new FastScorpionAttackDesertScene(this.Game, this.party));
          break;
        case 7:
          this.SwitchToWagonScene("Vultures and snakes.", new FastVultureAttackDesertScene(this.Game, this.party));
          break;
        case 8:
          // On-foot scenes use the same member as the walker and for formatting the message; the
          // other on-foot cases follow this form.
          this.SwitchToOnFootScene("Giant cobras.", new GiantCobraRuinInteriorScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 9:
          this.SwitchToOnFootScene("Supplies.", new GunsRuinInteriorScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 10:
          this.SwitchToWagonScene("Scorpions and snakes.", new ScorpionAttackDesertScene(this.Game, this.party));
          break;
        case 11:
          this.SwitchToWagonScene("Snakes.", new SnakeDodgingDesertScene(this.Game, this.party));
          break;
        case 12:
          this.SwitchToWagonScene("Vultures and snakes.", new VultureAttackDesertScene(this.Game, this.party));
          break;
        case 13:
          this.SwitchToWagonScene("Bandits.", new BanditAttackForestScene(this.Game, this.party));
          break;
        case 14:
          this.SwitchToOnFootScene("Bears.", new BearFamilyAmbushForestScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 15:
          this.SwitchToOnFootScene("Giant bats.", new GiantBatsCaveScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 16:
          this.SwitchToOnFootScene("Giant spiders.", new GiantSpiderCaveScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 17:
          this.SwitchToOnFootScene("Supplies.", new GunsCaveScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 18:
          this.SwitchToOnFootScene("Rabid squirrels.", new RabidSquirrelAttackForestScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 19:
          this.SwitchToWagonScene("Debris during an avalanche.", new DebrisDodgingAvalancheMountainPassScene(this.Game, this.party));
          break;
        case 20:
          this.SwitchToWagonScene("Debris.", new DebrisDodgingMountainPassScene(this.Game, this.party));
          break;
        case 21:
          this.SwitchToWagonScene("Bandits while drunk.", new DrunkBanditAttackMountainPassScene(this.Game, this.party));
          break;
        case 22:
          this.SwitchToOnFootScene("Bears while drunk.", new DrunkBearAttackMountainPassScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 23:
          this.SwitchToWagonScene("Debris.", new FastDebrisDodgingMountainPassScene(this.Game, this.party));
          break;
        case 24:
          this.SwitchToWagonScene("Avalanche.", new LargeAvalancheMountainPassScene(this.Game, this.party));
          break;
        case 25:
          this.SwitchToWagonScene("Avalanche.", new SmallAvalancheMountainPassScene(this.Game, this.party));
          break;
        case 26:
          this.SwitchToWagonScene("Wolves.", new SnowWolfAttackMountainPassScene(this.Game, this.party));
          break;
        case 27:
          this.SwitchToWagonScene("Wolves.", new WolfAttackMountainPassScene(this.Game, this.party));
          break;
        case 28:
          this.SwitchToWagonScene("Wolves during an avalanche.", new WolvesAvalancheMountainPassScene(this.Game, this.party));
          break;
        case 29:
          this.SwitchToOnFootScene("Bandits with automatic rifles.", new AKBanditsPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 30:
          this.SwitchToOnFootScene("Angry buffalo.", new AngryBuffaloNightPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 31:
          this.SwitchToWagonScene("Angry buffalo.", new AngryBuffaloPlainsScene(this.Game, this.party));
          break;
        case 32:
          this.SwitchToOnFootScene("Coyotes.", new BackwardsCoyotesWalkingPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 33:
          this.SwitchToWagonScene("Buffalos in a tornado.", new BuffaloInTornadoScene(this.Game, this.party));
          break;
        case 34:
          this.SwitchToWagonScene("Buffalos on fire.", new BuffaloOnFirePlainsScene(this.Game, this.party));
          break;
        case 35:
          this.SwitchToOnFootScene("Coyotes.", new CoyotesWalkingPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 36:
          this.SwitchToWagonScene("Plains fire.", new FastFirePlainsScene(this.Game, this.party));
          break;
        case 37:
          this.SwitchToWagonScene("Plains fire.", new FirePlainsScene(this.Game, this.party));
          break;
        case 38:
          this.SwitchToWagonScene("Buffalo.", new HugeBuffaloHerdPlainsScene(this.Game, this.party));
          break;
        case 39:
          this.SwitchToWagonScene("Buffalo.", new LargeBuffaloHerdPlainsScene(this.Game, this.party));
          break;
        case 40:
          this.SwitchToOnFootScene("Bandits with lasers.", new LaserBanditsPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 41:
          this.SwitchToOnFootScene("Bandits with rocket launchers.", new RocketLauncherBanditsPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 42:
          this.SwitchToWagonScene("Buffalo.", new SmallBuffaloHerdPlainsScene(this.Game, this.party));
          break;
        case 43:
          this.SwitchToOnFootScene("Bandits with rifles.", new SwarmingBanditsPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 44:
          this.SwitchToOnFootScene("Zombies.", new ZombieAttackNightPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 45:
          this.SwitchToOnFootScene("Zombie buffalo.", new ZombieBuffaloAttackNightPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 46:
          this.SwitchToOnFootScene("Zombie turkeys.", new ZombieTurkeyAttackNightPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 47:
          this.SwitchToWagonScene("Bandits on rafts and sharks.", new BanditAttackRaftingScene(this.Game, this.party));
          break;
        case 48:
          this.SwitchToWagonScene("Bandit boat and sharks.", new BanditBoatAttackRaftingScene(this.Game, this.party));
          break;
        case 49:
          this.SwitchToWagonScene("Boulders.", new BoulderDodgingRaftingScene(this.Game, this.party));
          break;
        case 50:
          this.SwitchToWagonScene("Eagles.", new EagleAttackFallingScene(this.Game, this.party));
          break;
        case 51:
          this.SwitchToWagonScene("Sharks.", new SharkAttackRaftingScene(this.Game, this.party));
          break;
        case 52:
          this.SwitchToWagonScene("Piranha and jelly fish and narwhals.", new EverythingUnderwaterScene(this.Game, this.party));
          break;
        case 53:
          this.SwitchToWagonScene("Giant squid.", new GiantSquidUnderwaterScene(this.Game, this.party));
          break;
        case 54:
          this.SwitchToWagonScene("Piranha and jelly fish.", new JellyfishUnderwaterScene(this.Game, this.party));
          break;
        case 55:
          this.SwitchToWagonScene("Piranha and narwhals.", new NarwhalUnderwaterScene(this.Game, this.party));
          break;
        case 56:
          this.SwitchToWagonScene("Piranha.", new PiranhaAttackUnderwaterScene(this.Game, this.party));
          break;
        case 57:
          this.SwitchToOnFootScene("Squirrels while drunk.", new DrunkSquirrelAttackMountainPassScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 58:
          this.SwitchToWagonScene("Pirate boat.", new PirateBoatFordingScene(this.Game, this.party));
          break;
        case 59:
          this.SwitchToOnFootScene("Mummies.", new MummyRuinInteriorScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 60:
          this.SwitchToOnFootScene("Ghosts and coyotes.", new GhostsBackwardsCoyotesWalkingPlainsScene(this.Game, this.party, randomMember), randomMember);
          break;
        case 61:
          this.SwitchToWagonScene("Lava bombs.", new LavaBombsMountainPassScene(this.Game, this.party));
          break;
        case 62:
          this.SwitchToWagonScene("Lava bombs.", new MoreLavaBombsMountainPassScene(this.Game, this.party));
          break;
        case 63:
          this.SwitchToWagonScene("Lava bombs and llamas.", new LlamasLavaBombsMountainPassScene(this.Game, this.party));
          break;
        case 64:
          this.SwitchToWagonScene("Lava bombs.", new CloserLavaBombsMountainPassScene(this.Game, this.party));
          break;
        case 65:
          this.SwitchToWagonScene("Alligators.", new AlligatorAttackRaftingScene(this.Game, this.party));
          break;
        case 66:
          // Passing true here and in case 67 pairs these rafting bandit scenes with alligator
          // messages, while cases 47 and 48 build the same classes without the flag and mention
          // sharks.
          this.SwitchToWagonScene("Bandits on rafts and alligators.", new BanditAttackRaftingScene(this.Game, this.party, true));
          break;
        case 67:
          this.SwitchToWagonScene("Bandit boat and alligators.", new BanditBoatAttackRaftingScene(this.Game, this.party, true));
          break;
        case 68:
          this.SwitchToWagonScene("Crows.", new CrowAttackFallingScene(this.Game, this.party));
          break;
        case 69:
          this.SwitchToWagonScene("Wolves on fire.", new WolvesOnFireMountainPassScene(this.Game, this.party));
          break;
        case 70:
          this.SwitchToWagonScene("Wolves on fire and lava bombs.", new LavaBombsWolvesOnFireMountainPassScene(this.Game, this.party));
          break;
        // Covers the last number, 71, since the explicit cases stop at 70.
        default:
          this.SwitchToWagonScene("Civil war battle.", new CivilWarPlainsScene(this.Game, this.party));
          break;
      }

      // Songs change only at a scene switch once the timer has reached zero, so a song may play
      // past TIME_PER_SONG until the next scene starts. Message screens that take effect in Update
      // do not pass through here.
      if (this.songChangeTimer == 0)
      {
        this.songChangeTimer = ShuffleMode.TIME_PER_SONG * Game.TICKS_PER_SECOND;
        this.songIndex++;
        // Wraps around the shuffled list, so with five songs the sixth change plays the first one
        // again.
        this.songIndex %= this.songs.Count;
        this.Game.PlaySong(this.songs[this.songIndex]);
      }
    }
  }
}
