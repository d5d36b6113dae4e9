/*
 * Defines a giant crab that walks sideways with the scene scrolling. Once it crosses the play-area
 * edge on its travel side, it homes in on the player every update. The swoop flag, once set, never
 * clears. Death messages are picked at random and use "*" as the victim placeholder.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Crab : Animal
    {
        public const string SPRITE = "Graphics/crab";

        public static readonly string[] DEATH_MESSAGES = 
            new string[] {
            "A giant crab snipped * to pieces.",
            "A giant crab snipped * apart, starting with his fingers and toes.",
            "A giant crab snipped * in half and in then in quarters and then...",
            "* was killed by a giant crab.",
            "A giant crab snapped *'s head off with its pinchers.",
            "* died in a giant crab attack.",
            "The giant crab stabbed * in the heart with its pinchers.",
            "* was killed by a crab.",
            "* was warned of the dangers of crabs, but he didn't expect to be killed by one.",
            "A giant crab killed *.",
        };

        public const int HEALTH = 1;
        public const float SPEED = 1.0f;
        public const int FOOD_AMOUNT = 1;
        public const float DISTANCE_THRESHOLD = 3.0f;

        /// <summary>
        /// The crab's starting direction, used to decide which play-area edge triggers the swoop.
        /// </summary>
        private bool moveLeft;
        /// <summary>
        /// Latches to true once the crab crosses the edge; from then on the crab homes in on the
        /// player.
        /// </summary>
        private bool swoop;

        public Crab(ActionScene scene, Vector2 position, bool moveLeft) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
        {
            ScrollWithScene = true;
            Health = HEALTH;

            Velocity = new Vector2(moveLeft ? -SPEED : SPEED, 0.0f);

            this.moveLeft = moveLeft;
            this.swoop = false;
        }

        public override void Update(ControlState controlState)
        {
            // Crabs start swooping down when they see a gap between them and the play area.
            if (!swoop)
            {
                // A left-moving crab triggers when its left edge passes the play area's left edge.
                // A right-moving crab triggers when its right edge passes the right edge.
                if (moveLeft && Bounds.Min.X < Scene.PlayArea.Min.X) 
                {
                    swoop = true;
                }
                else if (!moveLeft && Bounds.Max.X > Scene.PlayArea.Max.X)
                {
                    swoop = true;
                }
            }

            // Try and swoop down on the player.
            Vector2 p1 = Scene.PlayerCharacter.Bounds.Center;
            Vector2 p2 = this.Bounds.Center;
            Vector2 displacement = p1 - p2;
            float distance = displacement.Length();
            // Within the threshold the crab keeps its last velocity. This also avoids dividing by
            // a near-zero distance.
            if (swoop && distance > DISTANCE_THRESHOLD)
            {
                // Normalises the displacement and scales it to SPEED. For example, a displacement
                // of (3, 4) with distance 5 gives a velocity of (0.6, 0.8).
                this.Velocity = displacement * SPEED / distance;
            }
            
            base.Update(controlState);
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
