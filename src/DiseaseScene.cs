/*
 * Base for wagon scenes in which a random living party member may fall ill. The constructor rolls
 * a disease and a member, and in most cases calls the subclass's SwitchScenes straight away.
 * Otherwise it adds days, marks the member sick and announces it on a message screen, then runs
 * for TIME seconds. Update counts ticks down and every PERIOD ticks may damage the sick member,
 * and CheckForWin hands off through SwitchScenes once the countdown runs out.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
  /// <summary>
  /// Wagon Adventure play scene
  /// </summary>
  public abstract class DiseaseScene : WagonScene {
    /// <summary>
    /// Diseases a party member can catch.
    /// </summary>
    public static readonly string[] DISEASES = {
      "cholera", "typhoid", "dysentery", "measles",
      "food poisoning", "mountain fever", "mumps",
      "influenza", "shingles", "black fever",
      "malaria", "whooping cough", "syphilis",
      "rabies", "gangrene", "tuberculosis",
      "pneumonia", "scarlet fever", "meningitis",
      "spotted fever", "green fever", "yellow fever",
      "purple fever", "spattergroit", "space rabies"};

    /// <summary>
    /// Transition scene to the game over scene.
    /// </summary>
    public const string GAME_OVER_MESSAGE =
      "The party's journey ended there in sickness and death.";

    /// <summary>
    /// Sound for taking damage.
    /// </summary>
    public const string SOUND = "Sounds/hurt";

    /// <summary>
    /// Disease probability.
    /// </summary>
    public const double DISEASE_P = 0.2;

    /// <summary>
    /// Death probability.
    /// </summary>
    public const double DEATH_P = 0.01;

    /// <summary>
    /// Disease duration.
    /// </summary>
    public const int TIME = 5;

    /// <summary>
    /// Disease period.
    /// </summary>
    public const int PERIOD = 60;


    /// <summary>
    /// Max additional days tacked on per disease.
    /// </summary>
    public const int MAX_DAYS = 10;

    private string disease;
    private PartyMember member;


    private int counter;


    private SoundEffect sound;


    public DiseaseScene(Game game, EmigrantParty emigrantParty)
                  : base(game, emigrantParty) {
      disease = DISEASES[Game.Random.Next(DISEASES.Length)];
      member = emigrantParty.RandomAliveMember();
      sound = Game.LoadSound(SOUND);
      // Counted in ticks, not seconds.
      counter = TIME * Game.TICKS_PER_SECOND;

      // NextDouble is in [0,1), so with DISEASE_P 0.2 the disease is skipped about 80% of the
      // time. SwitchScenes runs here inside the base constructor, before any subclass constructor
      // body, so an override cannot rely on fields the subclass constructor sets.
      if (Game.Random.NextDouble() > DISEASE_P) {
        SwitchScenes();
        return;
      }

      // Next(MAX_DAYS) + 1 adds between 1 and 10 days.
      EmigrantParty.Day += Game.Random.Next(MAX_DAYS) + 1;
      string message = "Day " + EmigrantParty.Day + "\n ";
      member.Disease = disease;
      switch (Game.Random.Next(3)) {
        case 0: message += member.Name + " got " + disease + "."; break;
        case 1: message += member.Name + " came down with " + disease + "."; break;
        default: message += member.Name + " became ill with " + disease + "."; break;
      }
      // This scene is passed as the screen's follow-up, so the illness plays out after the
      // message.
      SwitchTo = new MessageScreen(Game, message, this);
    }


    public abstract void SwitchScenes();


    public override void CheckForWin() {
      if (counter <= 0) {
        SwitchScenes();
      }
    }


    public override void GameOver() {
      SwitchTo = new MessageScreen(Game, GAME_OVER_MESSAGE,
                                   new GameOverScreen(Game));
    }


    public override void Update(ControlState state) {
      counter--;

      // Tick 0 is excluded; with PERIOD 60, damage is rolled when 60, 120, 180 and so on ticks
      // remain.
      if (counter > 0 && counter % PERIOD == 0) {
        // A member above 1 health is always hit; at 1 health the hit comes only with DEATH_P (1%)
        // chance, with the death message passed along.
        if (member.Health > 1 || Game.Random.NextDouble() < DEATH_P) {
          member.TakeDamage("* died of " + disease + ".");
          Game.PlaySound(sound);
        }
      }

      base.Update(state);
    }
  }
}
