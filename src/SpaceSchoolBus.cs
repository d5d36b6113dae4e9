/*
 * Enemy spawners for action scenes. Vultures and AntSwarm are components that create enemies in
 * Update and add them to Scene.EnemyCharacters. The other three only override Spawn to choose
 * which enemy their base spawner produces. Vultures enter from the right when the scene's X
 * velocity is negative, from the left when it is positive, and from a random side when it is zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace WagonAdventure
{
    public class Vultures : ActionSceneComponent
    {
        double enemyP=0;

        public Vultures(ActionScene scene,double p) : base(scene) { enemyP=p; } 

        public double EnemyP
        {
            get { return enemyP; }
            set { enemyP = value; }
        }


        public override void Update(ControlState state)
        {
            float speed = Scene.ScrollingVelocity.Length();
            
            // While scrolling, the spawn chance per update is enemyP * speed; e.g. 0.01 at speed 2
            // gives 2%. When stopped, only the first test can pass, giving enemyP, because the
            // second test would need NextDouble() > 1.
            if ((speed == 0 && Game.Random.NextDouble() < enemyP) || 
                (Game.Random.NextDouble() > 1 - (enemyP * speed)))
            {
                EnemyCharacter v = new Vulture(Scene, Vector2.Zero);
                float y = (float)Game.Random.NextDouble() *
                        (Scene.Game.DisplayArea.Height - v.Bounds.Height) + Scene.Game.DisplayArea.Min.X;


                // Places the vulture just outside the display so it enters from that side: at
                // Max.X, or one width left of Min.X.
                if (Scene.ScrollingVelocity.X < 0 || (Scene.ScrollingVelocity.X == 0 && Game.Random.Next(2) == 1))
                {
                    v.MoveTo(new Vector2(Scene.Game.DisplayArea.Max.X, y));
                }
                else
                {
                    v.MoveTo(new Vector2(Scene.Game.DisplayArea.Min.X - v.Bounds.Width, y));
                }
                
                // An overlapping spawn is discarded, not retried.
                if(!Scene.EnemyCharacters.Any(os=>os.Bounds.Intersects(v.Bounds)))
                    Scene.EnemyCharacters.Add(v);
                
            }

            base.Update(state);
        }
    }

    public class MountainHuntingCritters : ScrollingEnemySpawner
    {
        public MountainHuntingCritters(ActionScene scene, double p) : base(scene, p) { }

        public override EnemyCharacter Spawn()
        {
            // Next(4) yields 0 to 3, and 2 falls to the default, so each of the four animals has a
            // 1 in 4 chance.
            switch (Game.Random.Next(4))
            {
                case 0: return new Elk(Scene, Vector2.Zero);
                case 1: return new Llama(Scene, Vector2.Zero);
                case 3: return new Marmot(Scene, Vector2.Zero);
                default: return new Ram(Scene, Vector2.Zero);
            }
        }
    }

    public class BuffaloTornado : ScrollingEnemySpawner
    {
        public BuffaloTornado(ActionScene scene, double p) : base(scene, p) { }

        public override EnemyCharacter Spawn()
        {
            return new BuffaloInTornado(Scene,Vector2.Zero);
        }
    }

    public class Ninjas : SwarmingEnemySpawner
    {
        public Ninjas(ActionScene scene, double p, int num) : base(scene, p, num) { }

        public override EnemyCharacter Spawn()
        {
            return new Ninja(Scene, Vector2.Zero);
        }
    }

    public class AntSwarm : ActionSceneComponent
    {
        bool left;
        int period;
        int counter;
        int enemiesLeft;

        Ant leader;
        Vector2 position;

        public AntSwarm(ActionScene scene, int period, int numEnemies,bool left)
            : base(scene)
        {
            this.left = left;
            this.period = period;
            // The first ant appears after one full period, not on the first update.
            counter = period;
            enemiesLeft = numEnemies;
        }

        public int EnemiesLeft
        {
            get { return enemiesLeft; }
        }

        public override void Update(ControlState state)
        {
            // Clamped at zero; after the last ant the counter stays at 0, but enemiesLeft is 0 so
            // nothing more spawns.
            counter = Math.Max(counter - 1, 0);

            if (enemiesLeft > 0 && counter == 0)
            {
                counter = period;                
                enemiesLeft--;
                // The first ant is placed off the chosen side of the play area and its center is
                // remembered. Every later ant spawns at that same point and is handed the ant
                // spawned just before it. E.g. period 10 and 5 ants gives spawns on updates 10,
                // 20, 30, 40 and 50.
                if (leader == null)
                {
                    Ant next = new Ant(Scene, Vector2.Zero, null);

                    if (left)
                    {
                        Scene.PlaceLeftOfPlayArea(next);
                    }
                    else
                    {
                        Scene.PlaceRightOfPlayArea(next);
                    }

                    position = next.Bounds.Center;
                    Scene.EnemyCharacters.Add(next);
                    leader = next;
                }
                else
                {
                    Ant next = new Ant(Scene, Vector2.Zero, leader);
                    next.MoveCenterTo(position);
                    Scene.EnemyCharacters.Add(next);
                    leader = next;
                }
            }
        }
    }

}
