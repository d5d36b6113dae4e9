/*
 * Spawns a fixed number of piranhas in a tight horizontal school, one at a time at random moments.
 * Each update there is a chance p that one more piranha is created. The first is placed right of
 * the play area and its center becomes the school's anchor. Later piranhas appear at that anchor,
 * shifted vertically within Y_NOISE. The component removes itself once its count reaches zero.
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
    public class PiranhaSwarm : ActionSceneComponent
    {
        /// <summary>
        /// Full height of the vertical spread around the anchor.
        /// </summary>
        public const float Y_NOISE = 15;

        double p;

        /// <summary>
        /// Only drops when a piranha is actually added.
        /// </summary>
        int enemiesLeft;

        Vector2 position;

        /// <summary>
        /// Set once the first piranha has fixed the anchor.
        /// </summary>
        bool positionSet;

        public PiranhaSwarm(ActionScene scene, double p, int numEnemies)
            : base(scene)
        {
            this.p = p;
            this.enemiesLeft = numEnemies;

            this.position = Vector2.Zero;
            this.positionSet = false;
        }

        public int EnemiesLeft
        {
            get { return enemiesLeft; }
        }

        public override void Update(ControlState state)
        {
            if (enemiesLeft > 0 && Game.Random.NextDouble() < p)
            {
                enemiesLeft--;

                if (!positionSet)
                {
                    Piranha piranha = new Piranha(Scene, Vector2.Zero);
                    Scene.PlaceRightOfPlayArea(piranha);                    
                    position = piranha.Bounds.Center;
                    Scene.EnemyCharacters.Add(piranha);
                    positionSet = true;
                }
                else
                {
                    Piranha piranha = new Piranha(Scene, Vector2.Zero);
                    Vector2 v = position;
                    // NextDouble() * 15 - 7.5 gives an offset in [-7.5, 7.5); for example 0.2
                    // gives a 4.5-pixel shift up.
                    v.Y += (float)Game.Random.NextDouble() * Y_NOISE;
                    v.Y -= 7.5f;
                    piranha.MoveCenterTo(v);
                    // Keeps the piranha's y inside the play area.
                    piranha.ConstrainYToPlayArea();
                    if (Scene.EnemyCharacters.Any(oe => oe.Bounds.Intersects(piranha.Bounds)))
                    {
                        // An overlapping piranha is dropped and its count returned, so the spawn
                        // is tried again on a later update.
                        enemiesLeft++;
                    }
                    else
                    {
                        Scene.EnemyCharacters.Add(piranha);
                    }
                }
            }

            // A component made with zero enemies is removed on its first update.
            if (enemiesLeft == 0)
            {
                Remove = true;
            }
        }
    }
}
