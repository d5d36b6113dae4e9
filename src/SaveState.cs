/*
 * Holds each per-profile setting the game keeps: default party names, faces and sexes, unlocked
 * wagons and survival modes, scores, display, audio, text speed and key bindings. The constructor
 * fills in defaults, including the key bindings through UseDefaultControls, and the properties
 * expose each field with no checks of their own. Range rules live in Sanitize, which repairs null
 * or out-of-range values in place, and ConflictingMapping, which reports whether any two of the
 * nine bound keys are the same.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
  // Everything about the game that the player's can save for a particular profile
  public class SaveState
  {
    /// <summary>
    /// Sanitize accepts music volumes from 0 to MAX_MUSIC_VOLUME inclusive and puts anything else
    /// back to DEFAULT_MUSIC_VOLUME.
    /// </summary>
    public const int MAX_MUSIC_VOLUME = 11;
    public const int DEFAULT_MUSIC_VOLUME = 9;

    /// <summary>
    /// Sanitize accepts text speeds from MIN_TEXT_SPEED to MAX_TEXT_SPEED inclusive; for example a
    /// saved 1 or 6 becomes DEFAULT_TEXT_SPEED, 4.
    /// </summary>
    public const int MIN_TEXT_SPEED = 2;
    public const int DEFAULT_TEXT_SPEED = 4;
    public const int MAX_TEXT_SPEED = 5;

    public const Keys DEFAULT_MOVE_UP_KEY = Keys.W;
    public const Keys DEFAULT_MOVE_DOWN_KEY = Keys.S;
    public const Keys DEFAULT_MOVE_LEFT_KEY = Keys.A;
    public const Keys DEFAULT_MOVE_RIGHT_KEY = Keys.D;
    public const Keys DEFAULT_SHOOT_UP_KEY = Keys.Up;
    public const Keys DEFAULT_SHOOT_DOWN_KEY = Keys.Down;
    public const Keys DEFAULT_SHOOT_LEFT_KEY = Keys.Left;
    public const Keys DEFAULT_SHOOT_RIGHT_KEY = Keys.Right;
    public const Keys DEFAULT_SHOOT_KEY = Keys.Space;

    /// <summary>
    /// Sanitize keeps each of these three lists only when it holds exactly
    /// EmigrantParty.MAX_PARTY_MEMBERS entries; otherwise it replaces the list with an empty one
    /// rather than padding or trimming it.
    /// </summary>
    private List<string> defaultNames;
    private List<int> defaultFaces;
    private List<bool> defaultMale;
    private List<string> unlockedWagons;
    private List<string> unlockedSurvival;
    private List<SurvivalScore> survivalScores;
    private bool shuffleUnlocked;
    private int shuffleScore;

    private bool vibration;
    private bool crtEffect;
    private bool motionBlur;
    private int musicVolume;

    private bool wagonControlsShown;
    private bool onFootControlsShown;
    private Keys moveUpKey;
    private Keys moveDownKey;
    private Keys moveLeftKey;
    private Keys moveRightKey;
    private Keys shootUpKey;
    private Keys shootDownKey;
    private Keys shootLeftKey;
    private Keys shootRightKey;
    private Keys shootKey;

    private bool fullScreen;
    private Resolution resolution;

    private bool useMouse;

    private int textSpeed;

    public SaveState()
    {
      defaultNames = new List<string>();
      defaultFaces = new List<int>();
      defaultMale = new List<bool>();
      unlockedWagons = new List<string>();
      unlockedSurvival = new List<string>();

      survivalScores = new List<SurvivalScore>();

      vibration = true;

      crtEffect = true;
      motionBlur = true;

      musicVolume = DEFAULT_MUSIC_VOLUME;

      shuffleUnlocked = false;

      shuffleScore = 0;

      wagonControlsShown = false;
      onFootControlsShown = false;

      // Sets the nine key bindings; the same call can later reset them on its own.
      UseDefaultControls();

      // Start in a default resolution
      resolution = new Resolution(1280, 720);

      fullScreen = false;
      useMouse = true;

      textSpeed = DEFAULT_TEXT_SPEED;
    }

    /// <summary>
    /// Restores only the nine key bindings to their DEFAULT_ constants; every other setting keeps
    /// its value.
    /// </summary>
    public void UseDefaultControls()
    {
      moveUpKey = DEFAULT_MOVE_UP_KEY;
      moveDownKey = DEFAULT_MOVE_DOWN_KEY;
      moveLeftKey = DEFAULT_MOVE_LEFT_KEY;
      moveRightKey = DEFAULT_MOVE_RIGHT_KEY;

      shootUpKey = DEFAULT_SHOOT_UP_KEY;
      shootDownKey = DEFAULT_SHOOT_DOWN_KEY;
      shootLeftKey = DEFAULT_SHOOT_LEFT_KEY;
      shootRightKey = DEFAULT_SHOOT_RIGHT_KEY;

      shootKey = DEFAULT_SHOOT_KEY;
    }

    #region Properties
    public List<string> DefaultNames
    {
      get { return defaultNames; }
      set { defaultNames = value; }
    }

    public List<int> DefaultFaces
    {
      get { return defaultFaces; }
      set { defaultFaces = value; }
    }

    public List<bool> DefaultMale
    {
      get { return defaultMale; }
      set { defaultMale = value; }
    }

    public List<string> UnlockedWagons
    {
      get { return unlockedWagons; }
      set { unlockedWagons = value; }
    }

    public List<string> UnlockedSurvival
    {
      get { return unlockedSurvival; }
      set { unlockedSurvival = value; }
    }

    public bool Vibration
    {
      get { return vibration; }
      set { vibration = value; }
    }

    public bool CRTEffect
    {
      get { return crtEffect; }
      set { crtEffect = value; }
    }

    public bool MotionBlur
    {
      get { return motionBlur; }
      set { motionBlur = value; }
    }

    public int MusicVolume
    {
      get { return musicVolume; }
      set { musicVolume = value; }
    }

    public List<SurvivalScore> SurvivalScores
    {
      get { return survivalScores; }
      set { survivalScores = value; }
    }

    public bool ShuffleUnlocked
    {
      get { return shuffleUnlocked; }
      set { shuffleUnlocked = value; }
    }

    public int ShuffleScore
    {
      get { return shuffleScore; }
      set { shuffleScore = value; }
    }

    public bool WagonControlsShown
    {
      get { return wagonControlsShown; }
      set { wagonControlsShown = value; }
    }

    public bool OnFootControlsShown
    {
      get { return onFootControlsShown; }
      set { onFootControlsShown = value; }
    }

    public Keys MoveUpKey
    {
      get { return moveUpKey; }
      set { moveUpKey = value; }
    }

    public Keys MoveDownKey
    {
      get { return moveDownKey; }
      set { moveDownKey = value; }
    }

    public Keys MoveLeftKey
    {
      get { return moveLeftKey; }
      set { moveLeftKey = value; }
    }

    public Keys MoveRightKey
    {
      get { return moveRightKey; }
      set { moveRightKey = value; }
    }

    public Keys ShootUpKey
    {
      get { return shootUpKey; }
      set { shootUpKey = value; }
    }

    public Keys ShootDownKey
    {
      get { return shootDownKey; }
      set { shootDownKey = value; }
    }

    public Keys ShootLeftKey
    {
      get { return shootLeftKey; }
      set { shootLeftKey = value; }
    }

    public Keys ShootRightKey
    {
      get { return shootRightKey; }
      set { shootRightKey = value; }
    }

    public Keys ShootKey
    {
      get { return shootKey; }
      set { shootKey = value; }
    }

    public bool FullScreen
    {
      get { return fullScreen; }
      set { fullScreen = value; }
    }

    public Resolution Resolution
    {
      get { return resolution; }
      set { resolution = value; }
    }

    public bool UseMouse
    {
      get { return useMouse; }
      set { useMouse = value; }
    }

    public int TextSpeed
    {
      get { return textSpeed; }
      set { textSpeed = value; }
    }
    #endregion

    // Test if any of the input mapping conflict
    public bool ConflictingMapping()
    {
      // Gathers the nine bindings into one list so they can be compared pairwise.
      List<Keys> keys = new List<Keys>();

      keys.Add(MoveLeftKey);
      keys.Add(MoveRightKey);
      keys.Add(MoveUpKey);
      keys.Add(MoveDownKey);
      keys.Add(ShootKey);
      keys.Add(ShootLeftKey);
      keys.Add(ShootRightKey);
      keys.Add(ShootUpKey);
      keys.Add(ShootDownKey);

      for (int i = 0; i < keys.Count; i++)
      {
        // Comparing each key only with those before it checks every pair once, 36 comparisons for
        // nine keys; for example binding MoveUpKey to Space while ShootKey stays Space returns
        // true as soon as ShootKey meets MoveUpKey.
        for (int j = 0; j < i; j++)
        {
          if (keys[i].Equals(keys[j]))
          {
            return true;
          }
        }
      }

      // Reached only when all nine keys differ.
      return false;
    }

    // Restrict invalid values as a safety measure against tampering.
    public void Sanitize()
    {
      if (defaultNames == null || defaultNames.Count != EmigrantParty.MAX_PARTY_MEMBERS)
      {
        defaultNames = new List<string>();
      }

      // This loop runs over zero items when the list was just replaced, so it only touches a list
      // of the right length; a null name becomes the literal text Null and a name over
      // NameEditingScreen.MAX_LENGTH is cut to its first MAX_LENGTH characters.
      for (int i = 0; i < defaultNames.Count; i++)
      {
        if (defaultNames[i] == null)
        {
          defaultNames[i] = "Null";
        }
        else if (defaultNames[i].Length > NameEditingScreen.MAX_LENGTH)
        {
          defaultNames[i] = defaultNames[i].Substring(0, NameEditingScreen.MAX_LENGTH);
        }
      }

      if (defaultFaces == null || defaultFaces.Count != EmigrantParty.MAX_PARTY_MEMBERS)
      {
        defaultFaces = new List<int>();
      }

      for (int i = 0; i < defaultFaces.Count; i++)
      {
        // Face indices must fall in 0 to FaceRenderer.NUM - 1; any other value becomes face 0.
        if (defaultFaces[i] < 0 || defaultFaces[i] >= FaceRenderer.NUM)
        {
          defaultFaces[i] = 0;
        }
      }

      // Only the length of this list is checked, since any bool value is acceptable.
      if (defaultMale == null || defaultMale.Count != EmigrantParty.MAX_PARTY_MEMBERS)
      {
        defaultMale = new List<bool>();
      }

      if (unlockedWagons == null)
      {
        unlockedWagons = new List<string>();
      }

      // The player needs at least one wagon type
      if (unlockedWagons.Count == 0)
      {
        // Covers both a saved empty list and one just created from null.
        unlockedWagons.Add(StandardWagonType.NAME);
      }

      // Survival unlocks and scores are only checked for null; their entries are not examined.
      if (unlockedSurvival == null)
      {
        unlockedSurvival = new List<string>();
      }

      if (musicVolume < 0 || musicVolume > MAX_MUSIC_VOLUME)
      {
        musicVolume = DEFAULT_MUSIC_VOLUME;
      }

      if (survivalScores == null)
      {
        survivalScores = new List<SurvivalScore>();
      }

      // A negative shuffle score becomes 0; zero and positive scores are kept.
      shuffleScore = Math.Max(shuffleScore, 0);

      // A zero or negative width or height resets to 1280 by 720, the same size the constructor
      // uses.
      if (resolution.Width <= 0 || resolution.Height <= 0)
      {
        // Default to the smallest native resolution
        resolution = new Resolution(1280, 720);
      }

      if (textSpeed < MIN_TEXT_SPEED || textSpeed > MAX_TEXT_SPEED)
      {
        textSpeed = DEFAULT_TEXT_SPEED;
      }
    }
  }
}
