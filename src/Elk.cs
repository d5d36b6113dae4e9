/*
 * An elk is a HuntingCritter that loads its sprite through the content manager and passes WEIGHT
 * to the base constructor as its food amount. It therefore frolics and flees like any other
 * critter. Its only behaviour of its own is returning one line from DEATH_MESSAGES, with the '*'
 * marks left unfilled.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    class Elk : HuntingCritter {
        public const string SPRITE = "Graphics/elk";
        public const int WEIGHT = 1;
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "An elk killed *.", "An elk murdered *.", "* was killed by an elk.",
            "An elk impaled * on its antlers, killing him.",
            "An elk rammed *, killing him.",
            "An angry elk killed * with its antlers.",
            "The elk's sharp antlers cut a large hole in *.  He bled to death.",
            "* died in an elk attack.", "An elk gored *.", "* was gored by an elk."};

        public Elk (ActionScene scene, Vector2 position)
        : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT) { }

        public override string GenerateDeathMessage() {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
