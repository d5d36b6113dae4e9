/*
 * A laser shot that speeds up on each update until it reaches a cap, and flickers between black
 * and magenta through its base class. When it hits a character, the base removes it and it splits
 * into four LaserBlast fragments. The fragments fan out at plus and minus 45 and 135 degrees from
 * its heading and join the scene's player bullets. Its death messages come from LaserBlast's list.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class LaserCannonBlast : BulletLikeProjectile
    {
        // Constants 

        /// <summary>
        /// Projectile's sprite
        /// </summary>
        public const string BLAST_SPRITE = "Graphics/lasercannonblast";

        /// <summary>
        /// Maximum speed of bullet
        /// </summary>
        public const float MAX_SPEED = 4.0f;

        /// <summary>
        /// Acceleration of bullet
        /// </summary>
        public const float ACCELERATION = 0.1f;

        /// <summary>
        /// Speed of fragments created from blast
        /// </summary>
        public const float BLAST_SPEED = 2.0f;

        /// <summary>
        /// Random displacement params (2D Gaussian, std. deviation)
        /// of where bomb explodes
        /// </summary>
        public const float EXPLOSION_POSITION_STD_DEV = 5.0f;


        /// <summary>
        /// Offsets in radians from the shot's heading: the four diagonals around it.
        /// </summary>
        public static readonly double[] ANGLES = { 
                                                   Math.PI / 4, -Math.PI / 4,
                                                   3 * Math.PI / 4, -3 * Math.PI / 4
                                               };

        public LaserCannonBlast(ActionScene scene, Vector2 position, Vector2 velocity)
            : base(scene, position, velocity, new Color[] { Color.Black, new Color(255, 85, 255) })
        {
            Sprite = scene.Game.Content.Load<Texture2D>(BLAST_SPRITE);

            // The base loaded the plain bullet sprite, so the bounds are rebuilt from the blast
            // sprite's size.
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y,
                                           Sprite.Width,
                                           Sprite.Height);

            DamageType = DamageType.LASER;
        }

        public override void Update(ControlState state)
        {
            // accelerate towards max speed
            float speed = Velocity.Length();
            // Speed grows by 0.1 on each call up to 4.0: 1.0 becomes 1.1, and 3.95 becomes 4.0.
            float newSpeed = Math.Min(speed + LaserCannonBlast.ACCELERATION, LaserCannonBlast.MAX_SPEED);
            // Scaling by newSpeed/speed keeps the direction. A shot with zero speed is left still,
            // since it has no direction to scale.
            if (speed != 0)
                Velocity = Velocity * newSpeed / speed;

            base.Update(state);
        }

        public override void CollideWithCharacter(Character c)
        {
            // The base call marks this shot for removal before the fragments are spawned.
            base.CollideWithCharacter(c);

            Vector2 velocityUnit = Velocity;
            if (velocityUnit.Length() != 0)
            {
                velocityUnit.Normalize();
                double angle = Math.Atan2(velocityUnit.Y, velocityUnit.X);

                for (int i = 0; i < LaserCannonBlast.ANGLES.Length; ++i)
                {
                    // With a heading of 0 (moving right), the fragments go at 45, -45, 135 and
                    // -135 degrees.
                    double thisAngle = angle + LaserCannonBlast.ANGLES[i];

                    velocityUnit = new Vector2((float)Math.Cos(thisAngle),
                                               (float)Math.Sin(thisAngle));

                    // Every fragment has the same speed, 2.0, whatever the speed of the shot that
                    // split.
                    velocityUnit *= LaserCannonBlast.BLAST_SPEED;

                    LaserBlast newShot = new LaserBlast(this.Scene, Vector2.Zero, velocityUnit);
                    // Fragments are built at the origin, then centred on the blast.
                    newShot.MoveCenterTo(this.Bounds.Center);
                    this.Scene.PlayerBullets.Add (newShot);
                }
            }
        }

        public override String GenerateDeathMessage()
        {
            return LaserBlast.DEATH_MESSAGES[Game.Random.Next(LaserBlast.DEATH_MESSAGES.Length)];
        }
    }
}
