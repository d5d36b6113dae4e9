/*
 * Defines the laser cannon weapon. The constructor hands Weapon its powerup icon, firing sound,
 * ammo count and fire period, then loads three directional sprites, each with its own handle and
 * barrel offsets. Fire lets the base class spend ammo, start the cooldown and play the sound. It
 * then launches a LaserCannonBlast at a fixed speed into the scene's player or enemy bullet list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure {
  /// <summary>
  /// Laser cannon.
  /// </summary>
  public class LaserCannon : Weapon {
    // Handle and barrel offsets for the laser cannon
    public static readonly Vector2 SIDE_HANDLE_POSITION =
      new Vector2(0, 3);
    public static readonly Vector2 SIDE_BARREL_POSITION =
      new Vector2(7, 0.5f);
    public static readonly Vector2 FRONT_HANDLE_POSITION =
      new Vector2(1, 3);
    public static readonly Vector2 FRONT_BARREL_POSITION =
      new Vector2(1.5f, 0.5f);
    public static readonly Vector2 BACK_HANDLE_POSITION =
      new Vector2(1, 3);
    public static readonly Vector2 BACK_BARREL_POSITION =
      new Vector2(1.5f, 0.5f);


    // Names of the sprites
    public const string SIDE_SPRITE = "Graphics/lasercannon";
    public const string FRONT_SPRITE = "Graphics/lasercannonfront";
    public const string BACK_SPRITE = "Graphics/lasercannonback";


    // The name of the sound of the laser cannon firing
    public const string SOUND = "Sounds/laser";


    // The period over at which the weapon fires
    public const int FIRE_PERIOD = 40;


    // Blast speed.
    public const float BLAST_SPEED = 0.5f;


    // Amount of ammo for finite ammo mode.
    public const int FINITE_AMMO = 10;


    /// <summary>
    /// Finite mode gives FINITE_AMMO (10) shots; otherwise Weapon.INFINITE_AMMO marks unlimited
    /// ammo.
    /// </summary>
    public LaserCannon(Game game, bool finiteAmmo)
                  : base(game,
                         game.Content.Load<Texture2D>("Graphics/" +
                                              "lasercannonpowerup"),
                         game.LoadSound(SOUND),
                         finiteAmmo ? FINITE_AMMO : INFINITE_AMMO,
                         FIRE_PERIOD) {
      // Load sprites.
      SideView =
        new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE),
                       SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);

      FrontView =
        new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE),
                       FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);

      BackView =
        new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE),
                       BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
    }


    public override void Fire(Vector2 position, Vector2 direction,
                              ActionScene scene, bool firedByEnemy) {

      // Needed here as well as in base.Fire, since the base returning early would not stop this
      // method from creating a blast.
      if (!CanFire) { return; }

      base.Fire(position, direction, scene, firedByEnemy);
      // Only the player's own shots vibrate the controller.
      if (!firedByEnemy) { Game.VibrationState.Vibrate(10, 0, 0.75f); }

      // Calculate the bullet's velocity.
      if (direction.Length() != 0) {
        // Scales the aim to length BLAST_SPEED; e.g. (3,4), of length 5, becomes (0.3,0.4). A zero
        // direction creates no blast, although base.Fire has already used ammo and started the
        // cooldown.
        direction *= BLAST_SPEED / direction.Length();

        // Create the bullet.
        var bullet = new LaserCannonBlast(scene, position, direction);
        bullet.MoveCenterTo(position);

        // The owner decides which list the blast joins, and so whom it can hit.
        if (firedByEnemy) {
          scene.EnemyBullets.Add(bullet);
        } else {
          scene.PlayerBullets.Add(bullet);
        }
      }
    }
  }
}
