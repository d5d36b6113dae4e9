/*
 * Base for components that spawn enemies from the side the scene scrolls toward. Each update it
 * may call Spawn and place the enemy just right or left of the play area, or of its safe part when
 * safeAreaOnly is set. It adds the enemy only if it overlaps no existing enemy. JellyFishes spawns
 * jellyfish using the safe-area placement.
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
    public abstract class ScrollingEnemySpawner : ActionSceneComponent
    {
        private double p;
        private bool safeAreaOnly;

        public abstract EnemyCharacter Spawn();
        public ScrollingEnemySpawner(ActionScene scene, double p, bool safeAreaOnly) : base(scene)
        {
            this.p = p;
            this.safeAreaOnly = safeAreaOnly;
        }
        public ScrollingEnemySpawner(ActionScene scene, double p) : this(scene, p, false)
        {
        }
        public double EnemyP
        {
            get
            {
                return p;
            }
            set
            {
                p = value;
            }
        }
        public override void Update(ControlState state)
        {
            float v = Scene.ScrollingVelocity.Length();
            // The chance per update is p with no scrolling, otherwise p times the scroll speed,
            // because NextDouble never reaches 1. For example, p = 0.02 at speed 1 gives 0.02.
            if (v == 0 && Game.Random.NextDouble() < p || Game.Random.NextDouble() > 1 - p * v)
            {
                EnemyCharacter enemy = Spawn();
                // Leftward scrolling brings enemies in from the right and rightward scrolling from
                // the left; with no horizontal scrolling the side is a coin flip.
                if (Scene.ScrollingVelocity.X < 0 || (Scene.ScrollingVelocity.X == 0 && Game.Random.Next(2) == 1))
                {
                    if (safeAreaOnly)
                    {
                        Scene.PlaceRightOfSafePlayArea(enemy);
                    }
                    else
                    {
                        Scene.PlaceRightOfPlayArea(enemy);
                    }
                }
                else
                {
                    if (safeAreaOnly)
                    {
                        Scene.PlaceLeftOfSafePlayArea(enemy);
                    }
                    else
                    {
                        Scene.PlaceLeftOfPlayArea(enemy);
                    }
                }
                // A spawn that would overlap an enemy is discarded, not retried.
                if (!Scene.EnemyCharacters.Any(os => os.Bounds.Intersects(enemy.Bounds)))
                {
                    Scene.EnemyCharacters.Add(enemy);
                }
            }
                base.Update(state);
        }
    }

    public class  JellyFishes : ScrollingEnemySpawner
    {
        public JellyFishes(ActionScene scene, double p) : base(scene, p, true)
        {
        }

        public override  EnemyCharacter  Spawn()
        {
            return new Jellyfish(Scene, Vector2.Zero);
        }
    }
}
