/*
 * A burning campfire obstacle that scrolls with the scene and has four texture frames. On each
 * update it counts down, and when the count hits zero it jumps to a random frame. It also
 * sometimes adds a smoke puff above itself to the scene's background objects. Contact does
 * nothing, and its death message is chosen at random.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class CampFire : Projectile
    {
        // === Class Variables ===
        public const string      SPRITE_A = "Graphics/campfirea";
        public const string      SPRITE_B = "Graphics/campfireb";
        public const string      SPRITE_C = "Graphics/campfirec";
        public const string      SPRITE_D = "Graphics/campfired";

        public static readonly string[] DEATH_MESSAGES = new string[]
        {
            "* cooked himself in a camp fire.",
            "* killed himself with a camp fire.",
            "A campfire burned * alive.",
            "* was killed by a campfire.",
            "* died in a campfire.",
            "* was immolated by a campfire.",
            "* burned alive in a campfire.",
            "* burned to death in a campfire.",
            "* died in a campfire accident.",
            "* was killed in a campfire accident."
        };

        /// <summary>
        /// The number of updates between frame changes.
        /// </summary>
        public const int ANIMATE_PERIOD = 3;
        /// <summary>
        /// The chance, on each update, of adding one smoke puff.
        /// </summary>
        public const double SMOKE_P = 0.15;

        // === State ===
        private Texture2D spriteA, spriteB, spriteC, spriteD;
        private int counter;
        public CampFire(ActionScene scene, Vector2 position) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE_A), position, Vector2.Zero)
        {
            ScrollWithScene = true;

            // Reuses the texture the base loaded, so the reference comparisons in Update match
            // frame A.
            spriteA = this.Sprite;
            spriteB = this.Game.Content.Load<Texture2D>(SPRITE_B);
            spriteC = this.Game.Content.Load<Texture2D>(SPRITE_C);
            spriteD = this.Game.Content.Load<Texture2D>(SPRITE_D);

            counter = ANIMATE_PERIOD;
        }

        public override void CollideWithCharacter(Character c)
        {
            // Nothing
        }

        public override void Update(ControlState state)
        {
            // The counter clamps at zero, then reaches zero and is reset every ANIMATE_PERIOD
            // updates.
            counter = System.Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                // Switch the spritesheet
                if (Sprite == spriteA)
                {
                    Sprite = (Game.Random.Next(2) == 1 ? spriteB : spriteC);
                }
                else if (Sprite == spriteB)
                {
                    Sprite = (Game.Random.Next(2) == 1 ? spriteC : spriteD);
                }
                else if (Sprite == spriteC)
                {
                    Sprite = (Game.Random.Next(2) == 1 ? spriteD : spriteA);
                }
                else
                {
                    Sprite = (Game.Random.Next(2) == 1 ? spriteA : spriteB);
                }
                counter = ANIMATE_PERIOD;
            }

            // Make smoke
            if (Game.Random.NextDouble() < SMOKE_P)
            {
                // A uniform horizontal position across the fire's width.
                float x = (float)Game.Random.NextDouble() * Bounds.Width + Bounds.X;
                Smoke smoke = new Smoke(this.Scene, Vector2.Zero);
                // The centre sits half a puff-height above the fire's top edge, so the puff's
                // bottom touches the fire's top.
                smoke.MoveCenterTo(new Vector2(x, Bounds.Min.Y - smoke.Bounds.Height / 2));
                this.Scene.BackgroundObjects.Add(smoke);
            }

            // The base update runs after the frame and smoke work.
            base.Update(state);
        }
        
        /// <summary>
        /// Returns a random entry from the ten campfire messages.
        /// </summary>
        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
