/*
 * An enemy lava flow that jitters back and forth along the left edge of the play area, and
 * touching or shooting it does nothing. On each update it random-walks its speed and clamps its
 * position. It may also release a smoke puff, turns each snowy tree whose left edge it has reached
 * into a burning tree, and deals fire damage to every overlapping enemy except itself and burning
 * wolves.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    /*
     * A lava flow that creeps along the mountain pass, incinerating all wood
     * in its path
     */
    public class LavaFlow : EnemyCharacter
    {
        public const string SPRITE = "Graphics/lavaflow";
        public const string CLOSER_SPRITE = "Graphics/closerlavaflow";
        public const double SMOKE_P = .25;
        public const int PARTICLE_AMOUNT = 50;
        public const float SPEED = .25f;
        public const float SPEED_NOISE = .2f;
        public static readonly string[] DEATH_MESSAGES = 
        {
            "* was killed by lava.",
            "The lava flow turned * to ash.",
            "* was not identifiable as a human being after the lava took him.",
            "The lava burned * alive.",
            "The lava melted *.",
            "* was cooked alive by lava.",
            "The lava turned * into a hot liquid person.",
            "The lava melted * whole including his bones.",
            "The lava melted * starting with his eyes which dripped down his face.",
            "* got cooked.",
        };

        private float speed;

        public LavaFlow(ActionScene scene, Vector2 position)
            : this(scene, position, false)
        {
        }

        public LavaFlow(ActionScene scene, Vector2 position, bool closer)
            : base(scene, scene.Game.Content.Load<Texture2D>(closer ? CLOSER_SPRITE : SPRITE), position)
        {
            ScrollWithScene = false;
            // The flow starts at full leftward speed, and the random walk in Update shifts it from
            // there.
            speed = -SPEED;
        }

        /// <summary>
        /// This hook and the projectile hook below are empty overrides, so contact with the player
        /// or a shot has no effect through them.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
        }

        public override void CollideWithProjectile(Projectile p)
        {
        }

        public override void Die(DamageType state)
        {
            Spray(PARTICLE_AMOUNT, Color.Black);
            base.Die(state);
        }

        public override void Update(ControlState state)
        {
            // Each update adds a random step in [-0.1, 0.1), because the noise is 0.2 wide and
            // shifted down by 0.1, and then clamps the speed to ±SPEED. For example, a speed of
            // 0.2 plus a step of 0.08 gives 0.28, which is clamped to 0.25.
            speed += (float)Game.Random.NextDouble() * SPEED_NOISE - .1f;
            speed = Math.Max(speed, -SPEED);
            speed = Math.Min(speed, SPEED);
            this.MoveBy(new Vector2(speed, 0));

            // if it went beyond the play area's boundaries, reset it to the boundary
            if (Bounds.Max.X < Scene.PlayArea.Min.X + Bounds.Width / 2)
            {
                // This pulls the flow right until its right edge sits half its width inside the
                // play area, so at most half of it is hidden on the left.
                this.MoveBy(new Vector2(Scene.PlayArea.Min.X + Bounds.Width / 2 - Bounds.Max.X, 0));
            }
            if (Bounds.Min.X > Scene.PlayArea.Min.X)
            {
                // This pulls the flow left until its left edge is flush with the play area's edge.
                // Together the two checks keep its left edge between half its width outside and
                // exactly on the boundary.
                this.MoveBy(new Vector2(Scene.PlayArea.Min.X - Bounds.Min.X, 0));
            }


            // maybe generate a smoke cloud
            if (Game.Random.NextDouble() < SMOKE_P)
            {
                // compute the position
                float x = (float)Game.Random.NextDouble() * Bounds.Width + Bounds.X;
                // The smoke is centered on a uniformly random point inside the flow's bounds.
                float y = (float)Game.Random.NextDouble() * Bounds.Height + Bounds.Y;
                Smoke s = new Smoke(Scene, Vector2.Zero);
                s.MoveCenterTo(new Vector2(x, y));
                Scene.BackgroundObjects.Add(s);
            }

            // see if any tree fall in its path
            for (int i = 0; i < Scene.BackgroundObjects.Count; i++)
            {
                BackgroundObject background = Scene.BackgroundObjects[i];
                // A tree burns once its left edge is at or left of the flow's right edge, so trees
                // already behind the flow burn too. The indexed loop lets burning trees be added
                // during the pass; they are visited later in the same pass but are not SnowyTrees.
                if (background is SnowyTree && ((SnowyTree)background).Bounds.Min.X <= Bounds.Max.X)
                {
                    ((SnowyTree)background).Remove = true;
                    Scene.BackgroundObjects.Add(new BurningTree(Scene, ((SnowyTree)background).Bounds.Min));
                }
            }

            // collide with enemies
            foreach (EnemyCharacter e in Scene.EnemyCharacters)
            {
                // The flow skips itself and burning wolves, so neither takes its fire damage.
                if (e != this && !(e is WolfOnFire))
                {
                    if (Bounds.Intersects(e.Bounds))
                    {
                        e.DamageHealth(DamageType.FIRE);
                    }
                }
            }

            base.Update(state);
        }

        public override string GenerateDeathMessage()
        {
            // Picks one of the ten messages with equal odds.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
