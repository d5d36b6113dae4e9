/*
 * A shotgun weapon that fires a fan of bullets. The constructor loads a side, front and back view,
 * each with its own handle and barrel offset. Fire calls the base weapon first, which tracks when
 * it can fire next, rumbles the controller only for player shots, and spreads bullets evenly
 * around the aim. Enemies fire fewer and slower pellets that are spaced wider. A zero direction
 * still uses up the shot but creates no bullets.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace WagonAdventure
{
    /*
     * A shotgun
     */
    public class Shotgun : Weapon
    {
        public const string SIDE_SPRITE = "Graphics/shotgun";
        public const string FRONT_SPRITE = "Graphics/shotgunfront";
        public const string BACK_SPRITE = "Graphics/shotgunback";
        public const string SOUND = "Sounds/shotgun";

        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0, 2);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(5, .5f);

        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 2);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(.5f, .5f);

        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 2);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(.5f, .5f);

        public const int AMMO = 10;
        public const int FIRE_PERIOD = 30;
        public const int BULLET_SPEED = 3;
        public const int ENEMY_BULLET_SPEED = 2;
        public const int NUM_BULLETS = 5;
        public const int NUM_ENEMY_BULLETS = 3;

        public Shotgun(Game game)
            : base(game, game.Content.Load<Texture2D>("Graphics/shotgunpowerup"), game.LoadSound(SOUND), AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE), SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE), FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE), BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy)
        {
            if (CanFire)
            {
                // this keeps track of when we can next fire
                base.Fire(position, direction, scene, firedByEnemy);

                // vibrate the controller
                if (!firedByEnemy)
                {
                    Game.VibrationState.Vibrate(7, 0, 1);
                }
                
                // compute the firing direction
                if (direction.Length() != 0)
                {
                    // Normalizing a zero vector would give NaN components, so the length check
                    // guards it. Only the direction matters for the angle.
                    direction.Normalize();
                    // compute the angle
                    double angle = Math.Atan2(direction.Y, direction.X);

                    // number of bullets to fire
                    int numBullets = firedByEnemy ? NUM_ENEMY_BULLETS : NUM_BULLETS;

                    // The indices run symmetrically from -n/2 to n/2 using integer division. Five
                    // bullets give -2 to 2 and three give -1 to 1, so one bullet always flies
                    // straight along the aim.
                    for (int i = -numBullets / 2; i <= numBullets / 2; i++)
                    {
                        // compute the modified firing angle
                        double bulletAngle = angle + Math.PI * (firedByEnemy ? i / 8.0 : i / 16.0);
                        // Player pellets step π/16 apart, so five of them span ±π/8. Enemy pellets
                        // step π/8 apart, so three of them also span ±π/8.
                        direction = new Vector2((float)Math.Cos(bulletAngle), (float)Math.Sin(bulletAngle));
                        // Each unit vector is scaled to a speed of 3 for the player or 2 for
                        // enemies.
                        direction *= firedByEnemy ? ENEMY_BULLET_SPEED : BULLET_SPEED;

                        // create the bullet
                        Bullet b = new Bullet(scene, position, direction);
                        // The bullet is recentered on the given position, so that position marks
                        // its center rather than its corner.
                        b.MoveCenterTo(position);

                        // put it in the play area
                        if (firedByEnemy)
                        {
                            // Pellets go into separate lists, so enemy and player shots are
                            // handled as opposite sides.
                            scene.EnemyBullets.Add(b);
                        }
                        else
                        {
                            scene.PlayerBullets.Add(b);
                        }
                    }
                }
            }
        }
    }
}
