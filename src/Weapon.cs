/*
 * Base class for weapons. It holds three directional views, a powerup icon, a sound, ammo and a
 * fire cooldown. Fire spends one shot unless ammo is INFINITE_AMMO, sets the cooldown to
 * FirePeriod and plays the sound. Update lowers the cooldown by one per call, and CanFire requires
 * ammo and a cooldown of zero. Subclasses override Fire to add projectiles after calling the base.
 * Draw shows the icon with a three-digit ammo count, and RandomTradeWeapon builds a random weapon.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
  /// <summary>
  /// Superclass for all weapons the player can use.
  /// </summary>
  public abstract class Weapon : GameObject {
    // Weapons have a fixed size.
    public const int WIDTH = 28;
    public const int HEIGHT = 10;


    // The number assigned for infinite ammo.
    public const int INFINITE_AMMO = -1;


    // The three view of the weapon (up, down, and side)
    private WeaponView sideView;
    private WeaponView frontView;
    private WeaponView backView;


    // The weapon powerup icon.
    private Texture2D powerupIcon;


    // The sound the weapon makes when fired.
    private SoundEffect sound;


    // Ammo amount.
    private int ammo;


    // Fire period.
    private int firePeriod;


    /// <summary>
    /// Updates left before the next shot; 0 means ready.
    /// </summary>
    private int fireCounter;


    public Weapon(Game game, Texture2D powerupIcon, SoundEffect sound,
                  int ammo, int firePeriod)
                : base(game, new BoundingRectangle(0, 0, Weapon.WIDTH,
                                                   Weapon.HEIGHT)) {
      // Initialize.
      this.powerupIcon = powerupIcon;
      this.sound = sound;
      this.ammo = ammo;
      this.firePeriod = firePeriod;
      fireCounter = 0;
    }


    public WeaponView SideView {
      get { return sideView; }
      set { sideView = value; }
    }


    public WeaponView FrontView {
      get { return frontView; }
      set { frontView = value; }
    }


    public WeaponView BackView {
      get { return backView; }
      set { backView = value; }
    }


    public Texture2D PowerupIcon { get { return powerupIcon; } }


    public SoundEffect Sound {
      get { return sound; }
      set { sound = value; }
    }


    public int Ammo {
      get {
        return ammo;
      }

      set {
        ammo = value;
      }
    }


    /// <summary>
    /// Ammo of exactly -1 marks unlimited ammo, so setting Ammo to -1 makes a weapon infinite.
    /// </summary>
    public bool InfiniteAmmo { get { return ammo == INFINITE_AMMO; } }


    public int FireCounter {
      get { return fireCounter; }
      set { fireCounter = value; }
    }


    public void ResetFireCounter() { fireCounter = firePeriod; }


    public int FirePeriod {
      get { return firePeriod; }
      set { firePeriod = value; }
    }


    public bool CanFire { get {
      // e.g. with 3 ammo and FireCounter 5, the weapon cannot fire until five more Updates have
      // run.
      return (InfiniteAmmo || ammo > 0) && fireCounter == 0;
    } }


    public override void Update(ControlState state) {
      fireCounter = Math.Max(0, fireCounter - 1);
    }


    public override void Draw(SpriteBatch spriteBatch) {
      var position = Bounds.Min;

      spriteBatch.Draw(powerupIcon, position, Color.White);
      position.X += powerupIcon.Width + 1;
      // Infinite ammo shows as 999; finite counts are zero-padded, so 7 prints as 007.
      string text = InfiniteAmmo ? "999" : ammo.ToString("000");
      // Puts the text one pixel right of the icon, centered on its height.
      var ammoPosition = new Vector2(position.X,
                                     position.Y +
                                     (powerupIcon.Height -
                                      TextRenderer.CHARACTER_HEIGHT) / 2);
      Game.TextRenderer.Draw(spriteBatch, ammoPosition, Color.White, text);
    }


    public virtual void Fire(Vector2 position, Vector2 direction,
                             ActionScene scene, bool firedByEnemy) {
      if (!CanFire) { return; }

      // Decrement ammo.
      if (!InfiniteAmmo) { ammo--; }

      // Starting the cooldown makes CanFire false for the next FirePeriod Updates.
      fireCounter = firePeriod;
      Game.PlaySound(sound);
    }


    public WeaponView GetWeaponView(Vector2 facingDirection) {
      // Ties go to the vertical views, and positive Y picks FrontView; e.g. (1,1) gives FrontView,
      // (0,-1) BackView and (2,-1) SideView.
      if (Math.Abs(facingDirection.Y) >= Math.Abs(facingDirection.X)) {
        if (facingDirection.Y > 0) { return FrontView; }
        return BackView;
      }
      return SideView;
    }


    public static Weapon RandomTradeWeapon(Game game) {
      // Pick a weapon at random, making finite ammo more likely.
      Weapon weapon = null;
      // One draw in 20 picks from the nine special weapons, all built with finite ammo; otherwise
      // one of the seven standard weapons is chosen.
      if (game.Random.Next(20) == 0) {
        switch (game.Random.Next(9)) {
          case 0: weapon = new LaserCannon(game, true); break;
          case 1: weapon = new MagicWand(game, true); break;
          case 2: weapon = new NinjaStars(game, true); break;
          case 3: weapon = new Revolver(game, true); break;
          case 4: weapon = new Sword(game, true); break;
          case 5: weapon = new Falcon(game, true); break;
          case 6: weapon = new DinoEggs(game, true); break;
          case 7: weapon = new GlitchPistol(game, true); break;
          default: weapon = new Uzi(game, true); break;
        }
      } else {
        switch (game.Random.Next(7)) {
          case 0: weapon = new AK(game); break;
          case 1: weapon = new Bow(game); break;
          case 2: weapon = new Flamethrower(game); break;
          case 3: weapon = new Laser(game); break;
          case 4: weapon = new RocketLauncher(game); break;
          case 5: weapon = new Rifle(game); break;
          default: weapon = new Shotgun(game); break;
        }
      }
      // Multiplies the ammo by 1 or 2 with equal chance, e.g. 10 stays 10 or becomes 20.
      weapon.Ammo *= game.Random.Next(2) + 1;

      return weapon;
    }
  }
}
