/*
 * Spawns automobiles at the right edge of the play area, in a randomly chosen lane. The spawn
 * chance grows with the scene's scrolling speed. A new car is discarded if its centre would be
 * within a set distance of any existing enemy.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Traffic : ActionSceneComponent
    {
        /// <summary>
        /// Minimum distance between a new car's centre and every existing enemy's centre.
        /// </summary>
        public const double DISTANCE_THRESHOLD = 70;
        
        private double p;

        public Traffic(ActionScene scene, double p) :
            base(scene)
        {
            this.p = p;
        }

        public override void Update(ControlState state)
        {
            // The probability is p times the scroll speed. For example, p = 0.01 at speed 2 gives
            // 0.02 per update.
            if (Game.Random.NextDouble() > 1.0 - p * Scene.ScrollingVelocity.Length())
            {
                EnemyCharacter e = new Automobile(Scene, Vector2.Zero);
                // Integer lane count, so any partial lane at the bottom of the play area is never
                // used.
                int laneCount = (int)Scene.PlayArea.Height / HighwayBackdrop.LANE_WIDTH;
                int index = Game.Random.Next(laneCount);
                // Centres the car vertically in the chosen lane, measured from the top of the play
                // area.
                float py = Scene.PlayArea.Y + index * HighwayBackdrop.LANE_WIDTH + HighwayBackdrop.LANE_WIDTH / 2f - e.Bounds.Height * 0.5f;
                e.MoveTo(new Vector2(Scene.PlayArea.Max.X, py));
                if (!(from oc in Scene.EnemyCharacters
                      where Vector2.Distance(oc.Bounds.Center, e.Bounds.Center) < DISTANCE_THRESHOLD
                      select oc).Any())
                {
                    Scene.EnemyCharacters.Add(e);
                }
            }

            base.Update(state);
        }
    }
}
