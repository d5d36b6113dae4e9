/*
 * Defines a ninja star thrower whose ammunition is either unlimited or FINITE_AMMO, chosen at
 * construction. Fire runs only when CanFire is true: it calls the base Fire, rumbles the
 * controller for player shots, then scales the aim direction to a fixed speed and adds a NinjaStar
 * to the enemy or player bullet list depending on who fired. The three views share one sprite and
 * one set of offsets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class NinjaStars : Weapon
    {
        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(1, 1);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(1.5f, 1.5f);

        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(1, 1);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(1.5f, 1.5f);

        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(1, 1);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(1.5f, 1.5f);

        public const string SIDE_SPRITE = "Graphics/ninjastarb";
        public const string FRONT_SPRITE = "Graphics/ninjastarb";
        public const string BACK_SPRITE = "Graphics/ninjastarb";
        public const string SOUND = "Sounds/arrow";

        /// <summary>
        /// Handed to the Weapon base as the fire period between shots.
        /// </summary>
        public const int FIRE_PERIOD = 15;

        /// <summary>
        /// Speed of a star's velocity vector; enemy stars move slower than the player's.
        /// </summary>
        public const int BULLET_SPEED = 3;
        public const int ENEMY_BULLET_SPEED = 2;
        /// <summary>
        /// Starting ammunition when finiteAmmo is true; otherwise the base receives INFINITE_AMMO.
        /// </summary>
        public const int FINITE_AMMO = 50;

        public NinjaStars(Game game, bool finiteAmmo)
            : base(game, game.Content.Load<Texture2D>("Graphics/ninjastarpowerup"),
                   game.LoadSound(SOUND), finiteAmmo ? FINITE_AMMO : INFINITE_AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE),
                                              SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);

            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE),
                                               FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);

            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE),
                                              BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene,
                                  bool firedByEnemy)
        {
            if (CanFire)
            {
                base.Fire(position, direction, scene, firedByEnemy);

                if (!firedByEnemy)
                {
                    Game.VibrationState.Vibrate(5, 0, 1);
                }

                // A zero direction cannot be normalised, so no star is spawned, although the base
                // Fire and the rumble have already run.
                if (direction.Length() != 0)
                {
                    // Rescales the direction to the wanted speed: a player shot aimed at (3, 4)
                    // has length 5 and becomes (1.8, 2.4), with length 3.
                    direction *= (firedByEnemy ? ENEMY_BULLET_SPEED : BULLET_SPEED) / direction.Length();

                    NinjaStar star = new NinjaStar(scene, position, direction);

                    // The star is centred on the firing point, so its middle rather than its
                    // corner starts there.
                    star.MoveCenterTo(position);
                    // The list a star goes into marks whose bullet it is: enemy stars go to
                    // EnemyBullets and player stars to PlayerBullets.
                    if (firedByEnemy)
                    {
                        scene.EnemyBullets.Add(star);
                    }
                    else
                    {
                        scene.PlayerBullets.Add(star);
                    }
                }
            }
        }
    }
}
