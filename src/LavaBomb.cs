/*
 * A falling lava bomb that moves diagonally down and to the right, ignoring scene scrolling. Each
 * update it checks for enemy hits, skipping lava flows, and explodes on the first hit. If nothing
 * is hit, it explodes when its bottom edge reaches a random landing height. It may also leave a
 * puff of smoke. Exploding marks the bomb for removal and scatters several explosions around its
 * centre. Any enemy overlapping an explosion is hit once per overlapping explosion, and red
 * particles are sprayed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace WagonAdventure
{
    public class LavaBomb: Projectile
    {
        public const String SPRITE = "Graphics/lavabomb";

        /// <summary>
        /// Number of explosion sprites per blast. Each one does its own collision pass over the
        /// enemies.
        /// </summary>
        public const int NUM_EXPLOSIONS = 6;

        /// <summary>
        /// Standard deviation, in pixels, of the Gaussian scatter of the explosions around the
        /// bomb's centre.
        /// </summary>
        public const float EXPLOSION_POSITION_STD_DEV = 5.0f;

        /// <summary>
        /// Chance per update of leaving smoke. At 0.15, about three updates in twenty add smoke.
        /// </summary>
        public const double SMOKE_P = 0.15;

        public const int PARTICLE_COUNT = 40;

        /// <summary>
        /// Landing height chosen at construction. The bomb explodes once its bottom edge reaches
        /// it.
        /// </summary>
        private float targetY;

        /// <summary>
        /// The starting velocity is (1, 1), so the bomb moves one unit right and one unit down per
        /// update.
        /// </summary>
        public LavaBomb(ActionScene scene, Vector2 position): base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, new Vector2(1.0f, 1.0f))
        {
            ScrollWithScene = false;
            // Picks a height uniformly between the top of the play area and its bottom edge.
            // NextDouble is at least 0 and below 1, so the value is at least Min.Y and below Min.Y
            // + Height.
            targetY = (float)Game.Random.NextDouble() * Scene.PlayArea.Height + Scene.PlayArea.Min.Y;

            DamageType = WagonAdventure.DamageType.EXPLOSION;
        }

        public override void Update(ControlState state)
        {
            // check for collisions
            for (int i = 0; i < Scene.EnemyCharacters.Count; ++i)
            {
                EnemyCharacter enemy = Scene.EnemyCharacters[i];

                // Lava flows are skipped here, so the bomb passes through them. The Explode pass
                // below does not skip them.
                if (enemy is LavaFlow)
                {
                    continue;
                }

                // if they intersect collide
                if(enemy.Bounds.Intersects(Bounds))
                {
                    // The enemy that is hit directly takes this hit. It can be hit again by any of
                    // the explosions it overlaps.
                    enemy.CollideWithProjectile(this);
                    // Explode sets Remove, and the loop stops so the bomb only explodes once.
                    Explode();
                    break;
                }
            }

            // A bomb that hit nothing explodes when it reaches its landing height.
            if (!Remove && Bounds.Max.Y >= targetY)
            {
                Explode();
            }

            // Smoke is placed at the bomb's top-left corner and added as a background object, so
            // it does not take part in enemy collisions.
            if (Game.Random.NextDouble() < SMOKE_P)
            {
                Smoke smoke = new Smoke(Scene, Vector2.Zero);
                smoke.MoveCenterTo(Bounds.Min);
                Scene.BackgroundObjects.Add(smoke);
            }

            // Movement happens in the base update after the checks, so collisions are tested at
            // the position from the previous update.
            base.Update(state);
        }

        public void Explode()
        {
            // Removal is set first. Update uses it to avoid a second explosion at the landing
            // height in the same update.
            Remove = true;

            // spawn a few explosions with normally distribution around a point
            for (uint i = 0; i < NUM_EXPLOSIONS; ++i)
            {
                Explosion explosion = new Explosion(Scene, Vector2.Zero);
                Vector2 position = Bounds.Center;
                // Each explosion gets its own random offset. With a standard deviation of 5, most
                // land within about 10 pixels of the centre.
                position += Scene.Game.Random.GaussianRandomVector2() * EXPLOSION_POSITION_STD_DEV;
                explosion.MoveCenterTo(position);
                Scene.BackgroundObjects.Add(explosion);

                // collide with enemies in explosion
                for (int j = 0; j < Scene.EnemyCharacters.Count; ++j)
                {
                    EnemyCharacter enemy = Scene.EnemyCharacters[j];

                    if (enemy.Bounds.Intersects(explosion.Bounds))
                    {
                        // An enemy overlapping several of the explosions gets a collision call for
                        // each one.
                        enemy.CollideWithProjectile(this);
                    }
                }
            }

            Spray(PARTICLE_COUNT, Color.Red);
        }

        public override void CollideWithCharacter(Character c)
        {
            // prevent double collisions
            Explode();
            base.CollideWithCharacter(c);
        }

        public static readonly String[] DEATH_MESSAGES = new String[] {"A volcanic bomb exploded on impact with *, sending blood and body parts everywhere.", "A volcanic bomb exploded lava on * killing him.", "A lava bomb exploded on *'s head.", "A volcanic bomb exploded turning * into dust.", "A volcanic bomb turned * to ash.", "Did you know olcanic bombs can be up to 6 meters in diameter?  * learned this when he died.", "A volcanic bomb melted *.", "A volcanic bomb simultaneously crushed and cooked *.", "A large lava bomb killed *.", "* was turned to hot ash by a volcanic bomb."};

        /// <summary>
        /// Picks one of the messages with equal chance. The "*" markers are left in the returned
        /// text.
        /// </summary>
        public override String GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
