/*
 * A pelican is an Animal worth one food unit that scrolls with the scene. It flies horizontally at
 * a speed jittered around the value it is given and returns a random line from DEATH_MESSAGES.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    public class Pelican : Animal {
        public const string SPRITE = @"Graphics/pelican";
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "A pelican sliced *'s throat with it's sharp beak.",
            "A pelican killed *.",
            "* was killed by a pelican.",
            "* died due to injuries sustained in a pelican attack.",
            "Somehow * was killed by a pelican.",
            "Have you seen that video where a pelican ate a pigeon alive?  " +
            "That's how * died.",
            "An angry pelican stabbed * to death with its beak.",
            "*'s head fit nicely in the pelican's throat pouch.",
            "* was murdered by a pelican.",
            "A pelican poked * to death with its beak."
        };

        public Pelican(ActionScene scene, Vector2 position, float speed)
        : base (scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, 1) {
            ScrollWithScene = true;
            // NextDouble gives a value in [0, 1), so the X speed lands in [speed - 0.25, speed +
            // 0.25). For example, a speed of 1.5 yields anything from 1.25 up to just under 1.75,
            // while Y stays at 0.
            Velocity = new Vector2(speed + (float)(.5 * Game.Random.NextDouble()) - .25f, 0);
        }

        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
