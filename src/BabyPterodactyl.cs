/*
 * Makes a small homing projectile that always moves at SPEED toward the nearest enemy. It starts
 * in a random direction drawn from a Gaussian vector, redrawn until nonzero and then scaled to
 * length SPEED. Each update scans the enemies for the closest center and points the velocity at
 * it. On hitting a character it also leaves a background copy moving on with the same velocity.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class BabyPterodactyl : Projectile
    {
        public const string SPRITE = "Graphics/babypterodactyl";

        public const float SPEED = 2;

        public BabyPterodactyl(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position,
                RandomExtensions.GaussianRandomVector2(scene.Game.Random))
        {
            DamageType = WagonAdventure.DamageType.NORMAL;
            // A zero vector cannot be normalized, so the draw repeats until it has some length.
            while (Velocity.Length() == 0)
            {
                Velocity = RandomExtensions.GaussianRandomVector2(scene.Game.Random);
            }
            // Scales to length SPEED; for example a draw of (3, 4) has length 5 and becomes (1.2,
            // 1.6).
            Velocity = Velocity * SPEED / Velocity.Length();
            ScrollWithScene = true;
        }

        public override void Update(ControlState state)
        {
            EnemyCharacter nearest = null;
            float nearestDistanceSquared = float.PositiveInfinity;
            foreach (EnemyCharacter c in Scene.EnemyCharacters)
            {
                float distanceSquared = Vector2.DistanceSquared(
                    this.Bounds.Center,
                    c.Bounds.Center);
                // Squared distances rank the same as true distances and skip the square root.
                if (nearest == null || distanceSquared < nearestDistanceSquared)
                {
                    nearest = c;
                    nearestDistanceSquared = distanceSquared;
                }
            }

            if (nearest != null)
            {
                Vector2 toNearest = nearest.Bounds.Center - Bounds.Center;
                float distance = toNearest.Length();
                // When the centers coincide, the previous velocity is kept rather than dividing by
                // zero.
                if (distance != 0)
                {
                    Velocity = (toNearest * SPEED / distance);
                }
            }

            // The sprite faces along the horizontal part of its heading.
            FlipHorizontally = Velocity.X < 0;

            base.Update(state);
        }


        public override void CollideWithCharacter(Character c)
        {
            base.CollideWithCharacter(c);
            // A background copy is left at the hit point with the same velocity.
            Scene.BackgroundObjects.Add(new BackgroundBabyPterodactyl(Scene, Bounds.Min, Velocity));
        }

        public override string GenerateDeathMessage()
        {
            // Reuses LaserBlast's death messages rather than a list of its own.
            return LaserBlast.DEATH_MESSAGES[Game.Random.Next(LaserBlast.DEATH_MESSAGES.Length)];
        }
    }
}
