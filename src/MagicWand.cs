/*
 * A weapon that fires a five-way spread of rainbow blasts for each shot, usable by both the player
 * and enemies. The base Weapon handles the fire check and its own bookkeeping first. The blasts
 * are then created here and go to either the player's or the enemies' bullet list, depending on
 * who fired.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class MagicWand : Weapon
    {
        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0f, 2f);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(.5f, .5f);
        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0f, 2f);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(.5f, .5f);
        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0f, 2f);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(.5f, .5f);

        public const string SIDE_SPRITE = "Graphics/magicwand";
        public const string FRONT_SPRITE = "Graphics/magicwand";
        public const string BACK_SPRITE = "Graphics/magicwand";

        public const string SOUND = "Sounds/flower";

        public const int FIRE_PERIOD = 40;
        public const int BULLET_SPEED = 3;
        public const int ENEMY_BULLET_SPEED = 2;
        public const int FINITE_AMMO = 25;

        /// <summary>
        /// Offsets from the aim angle: straight ahead, both forward diagonals and both backward
        /// diagonals. No blast goes directly behind.
        /// </summary>
        public static readonly double[] ANGLES = { 0.0, Math.PI / 4, -Math.PI / 4, 3 * Math.PI / 4, -3 * Math.PI / 4 };
        
        public MagicWand(Game game, bool finiteAmmo)
            : base(game, game.Content.Load<Texture2D>("Graphics/rainbowpowerup"), game.LoadSound(SOUND), finiteAmmo ? FINITE_AMMO : INFINITE_AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE), SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE), FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE), BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy)
        {
            if (CanFire)
            {
                base.Fire(position, direction, scene, firedByEnemy);
                // Controller vibration happens only for the player's shots.
                if (!firedByEnemy) Game.VibrationState.Vibrate(7, 0f, .75f);
                // A zero direction cannot be normalized or turned into an angle, so no blasts are
                // made, even though base.Fire has already run.
                if (direction.Length() != 0)
                {
                    direction.Normalize();
                    double theta = Math.Atan2(direction.Y, direction.X);
                    for (int i = 0; i < ANGLES.Length; i++)
                    {
                        // Aiming right gives theta 0, so the blasts head at 0, 45, -45, 135 and
                        // -135 degrees. Each unit vector is then scaled to speed 3 for the player
                        // or 2 for enemies.
                        double angle = theta + ANGLES[i];
                        direction = new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
                        direction *= firedByEnemy ? ENEMY_BULLET_SPEED : BULLET_SPEED;
                        RainbowBlast r = new RainbowBlast(scene, position, direction);
                        r.MoveCenterTo(position);
                        if (firedByEnemy) scene.EnemyBullets.Add(r);
                        else scene.PlayerBullets.Add(r);
                    }
                }
            }
        }
        
    }
}
