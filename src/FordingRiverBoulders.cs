/*
 * Spawns a column of boulders at a fixed x, entering above the play area every period ticks at the
 * given vertical velocity. The constructor also recreates the boulders that earlier spawns would
 * have placed on screen, so the river is populated from the first frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class FordingRiverBoulders : ActionSceneComponent
    {
        private int period;
        private int counter;
        private float velocity;
        private float x;
            
        public FordingRiverBoulders(ActionScene scene, int period, int counter, float velocity, float x)
            : base(scene)
        {
            this.period = period;
            this.counter = counter;
            this.velocity = velocity;
            this.x = x;

            BoundingRectangle p = Scene.PlayArea;
            // This is the number of ticks a boulder needs to cross the play area. For example,
            // height 120 at velocity 2 gives 60. With period 60 and counter 30, only i = 0
            // qualifies, and that boulder is pushed (30 - 0) * 2 = 60 pixels along its path.
            int spawnAmount = (int)Math.Ceiling(Math.Abs(p.Height / velocity));
            for (int i = counter - spawnAmount; i <= counter; i++)
                if (i % period == 0)
                {                    
                    EnemyCharacter e;
                    e = new FordingRiverBoulder(Scene, Vector2.Zero, velocity);
                    e.MoveTo(new Vector2(x - e.Bounds.Width / 2, Scene.PlayArea.Min.Y - e.Bounds.Height));
                    e.MoveBy(new Vector2(0, (counter - i) * velocity));
                    Scene.EnemyCharacters.Add(e);
                }                
        }

        public override void Update(ControlState state)
        {
            counter++;
            if (counter % period == 0)
            {
                EnemyCharacter e;
                e = new FordingRiverBoulder(Scene, Vector2.Zero, velocity);
                e.MoveTo(new Vector2(x - e.Bounds.Width / 2, Scene.PlayArea.Min.Y - e.Bounds.Height));
                Scene.EnemyCharacters.Add(e);
                // Resetting to 0 makes the next spawn exactly period ticks later.
                counter = 0;
            }                
            base.Update(state);
        }
    }
}
