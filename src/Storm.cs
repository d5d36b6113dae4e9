using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
namespace WagonAdventure
{
    /// <summary>
    /// A storm component blows percipitation in from off screen.
    /// </summary>
    public abstract class Storm : ActionSceneComponent
    {
        /// <summary>
        /// Probability that one percipate appears in on the sides of the screen.
        /// </summary>
        double p;

        /// <summary>
        /// Create the storm.
        /// </summary>
        /// <param name="scene">game scene playing</param>
        /// <param name="p">probability per pixel of the top and right sides of the screen</param>
        public Storm(ActionScene scene, double p)
            : base(scene)
        {
            this.p = p;
            // At construction, one slot is simulated for each pixel of the longer screen side. For
            // each slot that passes the p test, a drop is aged by i updates, so the screen starts
            // out already full.
            for (int i = 0; i < Math.Max(Game.DisplayArea.Width, Game.DisplayArea.Height); i++)
            {
                if (Game.Random.NextDouble() < p)
                {
                    Percipitation percipitate = GeneratePercipitation();
                    // Width / (Width + Height) chooses the top edge in proportion to its length,
                    // but only if these are floating-point values. With integer sizes the division
                    // gives 0, and every drop would start on the right side.
                    if (Game.Random.NextDouble() < Game.DisplayArea.Width / (Game.DisplayArea.Width + Game.DisplayArea.Height))
                    {
                        float x = (float)Game.Random.NextDouble() * (Game.DisplayArea.Width + percipitate.Bounds.Width) - percipitate.Bounds.Width;
                        percipitate.MoveTo(new Vector2(x, Game.DisplayArea.Min.Y - percipitate.Bounds.Height));
                    }
                    else
                    {
                        float y = (float)Game.Random.NextDouble() * (Game.DisplayArea.Height + percipitate.Bounds.Height) - percipitate.Bounds.Height;
                        // Drops from the side start just past the right edge and drift in with
                        // their velocity.
                        percipitate.MoveTo(new Vector2(Game.DisplayArea.Max.X, y));
                    }
                    // pretend that the percipitate has already moved so the screen starts filled
                    percipitate.MoveBy(i * percipitate.Velocity);
                    // Aged drops that have left the screen are thrown away, not added.
                    if (Game.DisplayArea.Intersects(percipitate.Bounds))
                    {
                        // keep only percipitation that is on the screen
                        Scene.BackgroundObjects.Add(percipitate);
                    }
                }
            }
        }

        /// <summary>
        /// Determine a random percipitation type.
        /// Top and right sides are considered as opportunities to
        /// add new percipitations on each update.
        /// </summary>
        public abstract Percipitation GeneratePercipitation();

        /// <summary>
        /// Update the state of the storm.
        /// </summary>
        /// <param name="state">player controls</param>
        public override void Update(ControlState state)
        {
            // percipitation that can be generated
            // don't actually add it to the scene unless it is needed
            Percipitation percipitate = GeneratePercipitation();
            // speed of the percipitation leftwards relative to the scrolling scene
            float vx = -(Scene.ScrollingVelocity.X + percipitate.Velocity.X);
            // velocity is negative when the percipitate rises
            float vy = percipitate.Velocity.Y;
            // total rate of percipitation across the sides of the screen
            double per = p * (vy * Game.DisplayArea.Width / (Game.DisplayArea.Width + Game.DisplayArea.Height) +
                vx * Game.DisplayArea.Height / (Game.DisplayArea.Width + Game.DisplayArea.Height));
            if (Game.Random.NextDouble() < per)
            {
                // choose to add the percipitation from the top or right side by its probabilities
                if (Game.Random.NextDouble() < vy * Game.DisplayArea.Width / (vy * Game.DisplayArea.Width + vx * Game.DisplayArea.Height))
                {
                    float x = (float)Game.Random.NextDouble() * (Game.DisplayArea.Width + percipitate.Bounds.Width) - percipitate.Bounds.Width;
                    percipitate.MoveTo(new Vector2(x, Game.DisplayArea.Min.Y - percipitate.Bounds.Height));
                }
                else
                {
                    float y = (float)Game.Random.NextDouble() * (Game.DisplayArea.Height + percipitate.Bounds.Height) - percipitate.Bounds.Height;
                    percipitate.MoveTo(new Vector2(Game.DisplayArea.Max.X, y));
                }
                Scene.BackgroundObjects.Add(percipitate);
            }
            base.Update(state);
        }

    } // end of class Storm

    /// <summary>
    /// A snow storm.
    /// </summary>
    public class SnowStorm : Storm
    {
        /// <summary>
        /// Create a snow storm.
        /// </summary>
        /// <param name="scene">game scene playing</param>
        /// <param name="snowP">probability per pixel of the top and right sides of the screen</param>
        public SnowStorm(ActionScene scene, double snowP)
            : base(scene, snowP)
        {
        }

        /// <summary>
        /// Generate a new snow flake.
        /// </summary>
        public override Percipitation GeneratePercipitation()
        {
            return new SnowFlake(Scene, Vector2.Zero);
        }

    } // end of class SnowStorm

    /// <summary>
    /// Enemy spawner of snakes.
    /// </summary>
    public class Snakes : ScrollingEnemySpawner
    {
        /// <summary>
        /// Create snake spawner.
        /// </summary>
        /// <param name="scene">game scene playing</param>
        /// <param name="p">probability per pixel of the left, door, floor, ceiling</param>
        public Snakes(ActionScene scene, double p)
            : base(scene, p)
        {
        }

        /// <summary>
        /// Spawn a snake.
        /// </summary>
        public override EnemyCharacter Spawn()
        {
            return new Snake(Scene, Vector2.Zero);
        }

    } // end of class Snakes

    /// <summary>
    /// Regular rain storm.
    /// </summary>
    public class RainStorm : Storm
    {
        /// <summary>
        /// Create a rain storm.
        /// </summary>
        /// <param name="scene">game scene playing</param>
        /// <param name="rainP">probability per pixel of the top and right sides of the screen</param>
        public RainStorm(ActionScene scene, double rainP)
            : base(scene, rainP)
        {
        }

        /// <summary>
        /// Generate a raindrop.
        /// </summary>
        public override Percipitation GeneratePercipitation()
        {
            return new RainDrop(Scene, Vector2.Zero);
        }

    } // end of class RainStorm

    /// <summary>
    /// Enemy spawner of river boulders.
    /// </summary>
    public class RaftingBoulders : ScrollingEnemySpawner
    {
        /// <summary>
        /// Create raft rocks spawner.
        /// </summary>
        /// <param name="scene">game scene playing</param>
        /// <param name="p">probability per pixel of the left, door, floor, ceiling</param>
        public RaftingBoulders(ActionScene scene, double p)
            : base(scene, p)
        {
        }

        /// <summary>
        /// Spawn a river boulder.
        /// </summary>
        public override EnemyCharacter Spawn()
        {
            return new RiverBoulder(Scene, Vector2.Zero);
        }

    } // end of class RaftingBoulders

    /// <summary>
    /// Enemy spawner of hunting critters.
    /// </summary>
    public class HuntingCritters : ScrollingEnemySpawner
    {
        /// <summary>
        /// Create a hunting critters spawner.
        /// </summary>
        /// <param name="scene">game scene playing</param>
        /// <param name="p">probability per pixel of the left, door, floor, ceiling</param>
        public HuntingCritters(ActionScene scene, double p)
            : base(scene, p)
        {
        }

        /// <summary>
        /// Spawn a hunting critter.
        /// </summary>
        public override EnemyCharacter Spawn()
        {
            return HuntingCritter.Random(Scene, Vector2.Zero);
        }

    } // end of class HuntingCritters

    /// <summary>
    /// A bombing run that sweeps explosions across the scene and hurts enemies.
    /// </summary>
    public class BombingRun : ActionSceneComponent
    {
        /// <summary>
        /// Frames to wait before the explosions start.
        /// </summary>
        public const int DELAY = 30;

        /// <summary>
        /// Next position for an explosion.
        /// </summary>
        float x;

        /// <summary>
        /// Count down to the first explosion.
        /// </summary>
        int counter;

        /// <summary>
        /// Create a bombing run.
        /// </summary>
        /// <param name="scene">scene that the bombing run occurs in</param>
        public BombingRun(ActionScene scene) : base(scene)
        {
            // The sweep starts at the left edge of the play area and moves right.
            x = scene.PlayArea.Min.X;
            counter = DELAY;
        }

        /// <summary>
        /// Create explosions and move right until explosions pass through the play area.
        /// </summary>
        /// <param name="state">player input</param>
        public override void Update(ControlState state)
        {
            // After the DELAY updates, the counter stays at zero, so one explosion is made on
            // every update until the run ends.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // create new explosions
                Explosion explosion = new Explosion(Scene, Vector2.Zero);
                // The height is uniform across the play area, so any row can be hit.
                float y = (float)Game.Random.NextDouble() * Scene.PlayArea.Height;
                y += Scene.PlayArea.Min.Y;
                Vector2 position = new Vector2(x, y);
                explosion.MoveCenterTo(position);
                Scene.BackgroundObjects.Add(explosion);
                // hurt enemies
                for (int i = 0; i < Scene.EnemyCharacters.Count; i++)
                {
                    EnemyCharacter enemy = Scene.EnemyCharacters[i];
                    if (enemy.Bounds.Intersects(explosion.Bounds))
                    {
                        enemy.DamageHealth(DamageType.EXPLOSION);
                    }
                }
                // The run advances 4 pixels per update. A play area 400 wide takes about 100
                // explosions, then the run flags itself for removal.
                x += 4;
                if (x > Scene.PlayArea.Max.X) Remove = true;
            }
        }

    } // end of class BombingRun
} // end of WagonAdventure namespace
