/*
 * Defines a buffalo animal that moves sideways along with the scrolling scene. When it kills a
 * party member, it returns one of a fixed set of death messages, picked at random. Its sprite and
 * food amount are passed to the Animal base constructor.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class BuffaloInTornado : Animal
    {
        /// <summary>
        /// Ten entries, each containing a * marker.
        /// </summary>
        public static readonly string[] DEATH_MESSAGES = new string[] { "* thought of a joke about buffalo wings right before the flying buffalo smashed into him.  He never got to tell that joke.", "The buffalo was surprisingly elegant as it flew through the air.  Despite its elegance, it killed *.", "The unusualness of flying buffalo evoked an existential mood in *.  His thought was interrupted by death.", "The horn of a flying buffalo sliced through *.", "The buffalo weighed 1000kg.  It flew at 150km/h.  That's over 41000 Newton-seconds smashing into *.  He died.", "A flying buffalo killed *.", "* was killed by a flying buffalo.", "* was gored by a flying buffalo.", "A flying buffalo smashed into *, killing him.", "* was hooked by the horn of a flying buffalo." };

        public const string SPRITE = "Graphics/buffalo";

        public const int FOOD_AMOUNT = 1;

        public BuffaloInTornado(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(BuffaloInTornado.SPRITE), position, FOOD_AMOUNT)
        {
            this.ScrollWithScene = true;

            // Random.Next(2) yields 0 or 1, so the buffalo starts moving left or right at 0.1 with
            // equal odds and has no vertical motion.
            this.Velocity = new Vector2(this.Game.Random.Next(2) == 1 ? -0.1f : 0.1f, 0.0f);
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) returns 0 to Length-1, so every message is a valid, equally likely
            // pick.
            return BuffaloInTornado.DEATH_MESSAGES[this.Game.Random.Next(BuffaloInTornado.DEATH_MESSAGES.Length)];
        }
    }
}
