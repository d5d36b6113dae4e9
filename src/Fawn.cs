/*
 * A fawn is a HuntingCritter that loads its own sprite and passes WEIGHT as its food amount, so
 * all movement comes from the base class. GenerateDeathMessage returns one DEATH_MESSAGES line
 * chosen at random, with '*' left unfilled.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure {
    class Fawn : HuntingCritter {
        public const string SPRITE = "Graphics/fawn";
        public const int WEIGHT = 1;
        public static readonly string[] DEATH_MESSAGES = new string[] {
            "A fawn killed *.", "* was killed by a fawn.",
            "A fawn left *'s body in a sad, broken heap.",
            "A fawn stopped frolicking long enough to kill *.",
            "A fawn breached *'s defenses, killing him.",
            "* was killed by a fawn.   It was a shameful way to die.",
            "A fawn charged headlong into *.  He died.",
            "* was killed by a fawn.", "A fawn killed *.",
            "A fawn gored *."
        };

        public Fawn(ActionScene scene, Vector2 position)
        : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, WEIGHT) { }

        public override string GenerateDeathMessage() {
            // Next(Length) yields an index from 0 to Length - 1. Lines listed twice, such as 'A
            // fawn killed *.', come out twice as often as the others.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
