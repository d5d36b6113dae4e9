/*
 * A flying dragon enemy. It enters from the right and stops moving sideways once it is well inside
 * the play area. From then on it alternates between a resting phase, where it drifts and flaps,
 * and a firing phase, where it roars and breathes flames. firingCounter times each phase, and
 * fireCounter spaces the flames within a firing phase. Each flame goes into the scene's enemy
 * bullet list, and BounceY runs after the base update.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Dragon : Animal
    {
        public static readonly string[] DEATH_MESSAGES = new string[]
        {
            "* was eaten by a dragon.",
            "A dragon killed *.",
            "* was eaten alive by a dragon.",
            "The dragon ate * in two bites.",
            "A dragon ripped off *'s head with its claws and then ate it.",
            "A dragon ate * alive.",
            "* was killed by a dragon.",
            "The dragon burped fire after it ate *.",
            "The dragon let out a roar of satisfaction after it ate *.",
            "The dragon crushed * under its giant claws."
        };

        public const string SPRITE = "Graphics/dragon";
        public const string SPRITE_FLAP = "Graphics/dragonflap";
        public const string SPRITE_ROAR = "Graphics/dragonroar";
        public const string FIRE_SOUND = "Sounds/firebreath";
        public const int HEALTH = 30;
        public const int FIRE_PERIOD = 5;
        public const int MIN_FIRING_TIME = 30;
        public const int MAX_FIRING_TIME = 40;
        public const int MIN_NOT_FIRING_TIME = 40;
        public const int MAX_NOT_FIRING_TIME = 50;
        public const int FOOD_AMOUNT = 10;
        public const int FLAP_PERIOD = 10;

        /// <summary>
        /// Offset from the top-left corner of Bounds where each flame is centered.
        /// </summary>
        public static readonly Vector2 BARREL_POSITION = new Vector2(1f, 14.5f);

        private Texture2D sprite;
        private Texture2D roarSprite;
        private Texture2D flapSprite;
        private SoundEffect fireSound;

        /// <summary>
        /// Ticks until the next flame in a firing phase. It starts at 0, so a flame comes out on
        /// the first firing tick.
        /// </summary>
        private int fireCounter;
        private bool firing;
        /// <summary>
        /// Ticks left in the current phase. It starts at 0 with firing false, so the first Update
        /// begins a firing phase at once.
        /// </summary>
        private int firingCounter;

        public Dragon(ActionScene scene, Vector2 position)
            : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position, FOOD_AMOUNT)
        {
            // Keeps the base texture so the flap cycle can switch back to it after Sprite has been
            // replaced.
            sprite = Sprite;
            roarSprite = Game.Content.Load<Texture2D>(SPRITE_ROAR);
            flapSprite = Game.Content.Load<Texture2D>(SPRITE_FLAP);
            ScrollWithScene = false;
            fireSound = scene.Game.LoadSound(FIRE_SOUND);
            // Moves left at 1 per tick and drifts up or down at 0.5, with even odds for either
            // direction.
            Velocity = new Vector2(-1f, (Game.Random.Next(2) == 1 ? -.5f : .5f));
            firing = false;
            Health = HEALTH;
        }

        public override void CollideWithCharacter(PlayerCharacter c) { }

        public override void Update(ControlState controlState)
        {
            
            BoundingRectangle bounds = Bounds;
            // Horizontal motion stops once the left edge passes the three-quarter mark. With a
            // play area from 0 to 160 that happens when X drops below 120; vertical motion carries
            // on.
            if (bounds.X < (Scene.PlayArea.Max.X) - (Scene.PlayArea.Width * 0.25f) && Velocity.X != 0)
                Velocity = new Vector2(0, Velocity.Y);

            firingCounter = Math.Max(firingCounter - 1, 0);

            if (firing)
            {
                Sprite = roarSprite;

                fireCounter = Math.Max(fireCounter - 1, 0);

                if (fireCounter == 0)
                {
                    Game.PlaySound(fireSound);

                    Vector2 direction;
                    // Rejection sampling mirrors each Gaussian vector to point left and redraws it
                    // until it lies strictly within 45 degrees of straight left, so the flames
                    // spread in a cone.
                    do
                    {
                        direction = Game.Random.GaussianRandomVector2();

                        if (direction.X > 0)
                            direction.X = -direction.X;
                    }
                    while (-direction.X <= Math.Abs(direction.Y));

                    direction.Normalize();
                    Flame f = new Flame(Scene, Vector2.Zero, direction);
                    f.MoveCenterTo(Bounds.Min + BARREL_POSITION);
                    Scene.EnemyBullets.Add(f);
                    fireCounter = FIRE_PERIOD;
                }

                if (firingCounter == 0)
                {
                    // The resting phase lasts Next(10) + 1 + 40 ticks, which is 41 to 50.
                    firingCounter = Game.Random.Next(MAX_NOT_FIRING_TIME - MIN_NOT_FIRING_TIME) + 1 + MIN_NOT_FIRING_TIME;

                    Velocity = new Vector2(Velocity.X, (Game.Random.Next(2) == 1 ? -.5f : .5f));

                    firing = false;
                }
            }
            else
            {
                // The texture alternates every FLAP_PERIOD ticks of the countdown. For example, 30
                // to 39 shows the flap sprite and 40 to 49 shows the plain one.
                Sprite = (firingCounter / FLAP_PERIOD) % 2 == 1 ? flapSprite : sprite;

                if (firingCounter == 0)
                {
                    // The firing phase lasts Next(10) + 1 + 30 ticks, which is 31 to 40. Setting
                    // the vertical speed to 0 makes the dragon hover at its height while it fires.
                    firingCounter = Game.Random.Next(MAX_FIRING_TIME - MIN_FIRING_TIME) + 1 + MIN_FIRING_TIME;

                    firing = true;

                    Velocity = new Vector2(Velocity.X, 0);
                }
            }

            base.Update(controlState);
            BounceY(); 
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
