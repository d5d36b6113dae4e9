/*
 * Defines the laser weapon. Its sprites, sound, ammo and fire period go to the Weapon base, and
 * its Fire spawns three laser blasts side by side instead of one. Each shot first goes through
 * base.Fire. The direction is then scaled to the bullet speed, and the blasts are added to the
 * enemy or player bullet list depending on who fired.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    //a Weapon
    public class Laser : Weapon
    {
        public const string SIDE_SPRITE = "Graphics/laser";
        public const string FRONT_SPRITE = "Graphics/laserfront";
        public const string BACK_SPRITE = "Graphics/laserback";
        public const string POWERUP_ICON = "Graphics/laserpowerup";
        public const string SOUND = "Sounds/laser";

        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(1, 0.5f);
        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(0.5f, 0.5f);
        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(0.5f, 0.5f);

        public const int FIRE_PERIOD = 20;

        public const int BULLET_SPEED = 3;
        public const int ENEMY_BULLET_SPEED = 2;

        public const int AMMO = 16;

        public Laser(Game game) : base(
            game, 
            game.Content.Load<Texture2D>(POWERUP_ICON), 
            game.LoadSound(SOUND),
            AMMO, FIRE_PERIOD)
        {
            //load appearance
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE), SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE), FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE), BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(
            Vector2 position, Vector2 direction, 
            ActionScene scene, bool firedByEnemy)
        {
            // When CanFire is false the call does nothing at all: no base.Fire, no vibration and
            // no blasts.
            if (CanFire)
            {
                base.Fire(position, direction, scene, firedByEnemy);
                if (!firedByEnemy)
                {
                    // Only the player's shots vibrate the controller.
                    Game.VibrationState.Vibrate(7, 0, 1);
                }

                // With a zero direction, base.Fire has still run but no blasts are created, which
                // avoids dividing by a zero length.
                if (direction.Length() != 0)
                {
                    // Scales the direction to length 3 for the player or 2 for an enemy. For
                    // example, (3, 4) has length 5 and becomes (1.8, 2.4) for the player or (1.2,
                    // 1.6) for an enemy. All three blasts share this velocity.
                    direction *= ((firedByEnemy ? ENEMY_BULLET_SPEED : BULLET_SPEED) / direction.Length());

                    //create 3 bullets, a middle one directly on the line, and two on either side of that
                    LaserBlast bullet = new LaserBlast(scene, position, direction);
                    bullet.MoveCenterTo(position);
                    
                    if (firedByEnemy)
                    {
                        scene.EnemyBullets.Add(bullet);
                    }
                    else
                    {
                        scene.PlayerBullets.Add(bullet);
                    }

                    //perpendicular to the direction from left to right
                    Vector2 sideways = new Vector2(-direction.Y, direction.X);
                    // Its length is set to BULLET_SPEED for player and enemy shots alike. Each
                    // outer blast therefore starts BULLET_SPEED * width / 2 from the center, which
                    // is 6 units for a blast 4 wide.
                    sideways *= BULLET_SPEED / sideways.Length();

                    bullet = new LaserBlast(scene, position, direction);
                    // The two outer blasts start on opposite sides of the middle one and keep that
                    // spacing as they travel, because they share its velocity.
                    bullet.MoveCenterTo(position + sideways * bullet.Bounds.Width / 2);
                    if (firedByEnemy)
                    {
                        scene.EnemyBullets.Add(bullet);
                    }
                    else
                    {
                        scene.PlayerBullets.Add(bullet);
                    }

                    bullet = new LaserBlast(scene, position, direction);
                    bullet.MoveCenterTo(position - sideways * bullet.Bounds.Width / 2);
                    if (firedByEnemy)
                    {
                        scene.EnemyBullets.Add(bullet);
                    }
                    else
                    {
                        scene.PlayerBullets.Add(bullet);
                    }
                }
            }
        }
    }
}
