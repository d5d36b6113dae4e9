/*
 * Spawns waves of pistol bandits on horses, where wave n holds n bandits, so three waves bring 1,
 * 2 and 3 bandits. A new wave starts only when no such bandit is alive and no bandit corpse is
 * left among the background objects.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public class PistolBanditsOnHorses : ActionSceneComponent
    {
        public const int MAX_PLACEMENT_TRIES = 10;

        private int wavesLeft;
        private int waveNum;
        private bool aim;

        public PistolBanditsOnHorses(ActionScene scene, int numWaves, bool aim)
            : base(scene)
        {
            this.aim = aim;
            wavesLeft = numWaves;
            waveNum = 0;
        }

        public int WavesLeft { get { return wavesLeft; } }

        /// <summary>
        /// Each bandit gets up to ten placements to the right of the safe play area. Each try is
        /// checked against enemies already in the scene, including earlier bandits of this wave. A
        /// bandit still overlapping after the last try is dropped, so a wave can come up short.
        /// </summary>
        private void GenerateWave(int numBandits)
        {
            for (int i = 0; i < numBandits; i++)
            {
                PistolBanditOnHorse b = new PistolBanditOnHorse(Scene, Vector2.Zero, aim);
                int triesSoFar = 0;
                do
                {
                    Scene.PlaceRightOfSafePlayArea(b);
                    triesSoFar++;
                }
                while (Scene.EnemyCharacters.Any(ob => ob.Bounds.Intersects(b.Bounds)) && triesSoFar < MAX_PLACEMENT_TRIES);
                if (!Scene.EnemyCharacters.Any(ob => ob.Bounds.Intersects(b.Bounds)))
                {
                    Scene.EnemyCharacters.Add(b);
                }
            }
        }

        public override void Update(ControlState state)
        {
            if (wavesLeft > 0)
            {
                if (Scene.EnemyCharacters.Count(a => a is PistolBanditOnHorse) == 0)
                {
                    if (Scene.BackgroundObjects.Count(a => a is BanditCorpse) == 0)
                    {
                        GenerateWave(waveNum + 1);
                        waveNum++;
                        wavesLeft--;
                    }
                }
            }
            base.Update(state);
        }
    }
}
