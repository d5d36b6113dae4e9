/*
 * Spawns mounted bandits one at a time. An update may create one only when the scene has no
 * enemies. Spawn makes the bandit, which is placed beside the safe play area on a random side and
 * given a runRight flag for that side. LaserBanditsOnHorses arms each bandit with a laser holding
 * one round of ammo.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public abstract class SwarmingBanditsOnHorses : ActionSceneComponent
    {
        private double p;

        public abstract SwarmingBanditOnHorse Spawn(bool runRight);

        public SwarmingBanditsOnHorses(ActionScene scene, double p) : base(scene)
        {
            this.p = p;
        }

        public override void Update(ControlState state)
        {
            // With no enemy present the chance is p per update; for example, p = 0.01 averages
            // about one spawn per 100 updates once the field is clear.
            if (Scene.EnemyCharacters.Count == 0 && Game.Random.NextDouble() > 1 - p)
            {
                if (Game.Random.Next(2) == 1)
                {
                    // A bandit placed on the right gets runRight false, and one placed on the left
                    // gets true.
                    SwarmingBanditOnHorse bandit = Spawn(false);
                    Scene.PlaceRightOfSafePlayArea(bandit);
                    Scene.EnemyCharacters.Add(bandit);
                }
                else
                {
                    SwarmingBanditOnHorse bandit = Spawn(true);
                    Scene.PlaceLeftOfSafePlayArea(bandit);
                    Scene.EnemyCharacters.Add(bandit);
                }

            }
            base.Update(state);
        }
    }

    public class LaserBanditsOnHorses : SwarmingBanditsOnHorses
    {
        public LaserBanditsOnHorses(ActionScene scene, double p) : base(scene, p)
        {
        }

        public override SwarmingBanditOnHorse Spawn(bool runRight)
        {
            Laser laser = new Laser(Game);
            laser.Ammo = 1;
            return new SwarmingBanditOnHorse(Scene, Vector2.Zero, runRight, laser, false);
        }
    }
}
