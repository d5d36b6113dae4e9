/*
 * Defines a police-car enemy that starts either peaceful or angry. It drives in from the right to
 * a randomly jittered stopping column and then moves up and down to keep its gun level with the
 * player. It shoots only while angry, and any projectile hit or contact with the player makes it
 * angry permanently. Each mood has two sprites that alternate every LIGHTS_PERIOD ticks.
 * BecomeAngry switches to the angry sprite with the same A/B phase, so the flashing continues in
 * step.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public class CopCar : EnemyCharacter
    {
        /// <summary>
        /// Offset from the top-left corner to the gun; its Y part is also the height Update lines
        /// up with the player.
        /// </summary>
        public static readonly Vector2 BARREL_POSITION = new Vector2(8, 1.5f);

        public const string PEACEFUL_SPRITE_A = "Graphics/peacefulcopcara";
        public const string PEACEFUL_SPRITE_B = "Graphics/peacefulcopcarb";
        public const string ANGRY_SPRITE_A = "Graphics/angrycopcara";
        public const string ANGRY_SPRITE_B = "Graphics/angrycopcarb";

        public const string FIRE_SOUND = "Sounds/pistol";

        public static readonly string[] DEATH_MESSAGES = { "The man in the metal wagon shot * in the face at close range.",
                                                           "* was killed by a man in a metal wagon.",
                                                           "* was shot by a man in a metal wagon.",
                                                           "* was shot at close range by a man in a metal wagon.",
                                                           "The angry man in the metal wagon killed *.",
                                                           "The angry man in the metal wagon murdered *.",
                                                           "The angry man in the metal wagon shot * at close range.",
                                                           "The angry man in the metal wagon ran over *.",
                                                           "The angry man in the metal wagon drove over *, killing him.",
                                                           "* was run over by a metal wagon."
        };

        /// <summary>
        /// Ticks between shots while angry.
        /// </summary>
        public const int FIRE_PERIOD = 30;

        public const int HEALTH = 6;

        /// <summary>
        /// Width of the random band around the stopping column; offsets fall between -10 and 10.
        /// </summary>
        public const float TARGET_X_RANGE = 20f;

        public const int LIGHTS_PERIOD = 20;

        /// <summary>
        /// Dead zone, in units, for vertical alignment with the player.
        /// </summary>
        public const int DISTANCE_THRESHOLD = 1;

        public const int NUM_EXPLOSIONS = 6;
        public const float EXPLOSION_POSITION_STD_DEV = 5f;

        public const int PARTICLE_AMOUNT = 40;

        private Texture2D peacefulSpriteA;
        private Texture2D peacefulSpriteB;
        private Texture2D angrySpriteA;
        private Texture2D angrySpriteB;

        private bool peaceful;

        private SoundEffect fireSound;
        /// <summary>
        /// Starts at FIRE_PERIOD and counts down only while angry, so the first shot comes
        /// FIRE_PERIOD ticks after the car is angry.
        /// </summary>
        private int fireCounter;

        /// <summary>
        /// Bounds.X value at which the car stops driving left.
        /// </summary>
        private float targetX;

        private int lightsCounter;

        public CopCar(ActionScene scene, Vector2 position, bool peaceful)
            : base(scene, scene.Game.SingleWhitePixel, position)
        {
            this.ScrollWithScene = false;

            this.peacefulSpriteA = scene.Game.Content.Load<Texture2D>(PEACEFUL_SPRITE_A);
            this.peacefulSpriteB = scene.Game.Content.Load<Texture2D>(PEACEFUL_SPRITE_B);
            this.angrySpriteA = scene.Game.Content.Load<Texture2D>(ANGRY_SPRITE_A);
            this.angrySpriteB = scene.Game.Content.Load<Texture2D>(ANGRY_SPRITE_B);

            this.peaceful = peaceful;

            this.Sprite = peaceful ? this.peacefulSpriteA : this.angrySpriteA;

            // The base was given a one-pixel texture, so the bounds are resized here to the chosen
            // sprite.
            this.Bounds = new BoundingRectangle(this.Bounds.X, this.Bounds.Y, this.Sprite.Width, this.Sprite.Height);

            this.fireSound = scene.Game.LoadSound(FIRE_SOUND);

            this.fireCounter = FIRE_PERIOD;

            this.lightsCounter = LIGHTS_PERIOD;

            this.Health = HEALTH;

            this.Velocity = new Vector2(-1f, 0);

            // Right edge minus 30% of the width, plus jitter; for example, a play area ending at
            // 160 and 160 wide gives 112, shifted to between 102 and 122.
            this.targetX = this.Scene.PlayArea.Max.X - this.Scene.PlayArea.Width * 0.3f + ((float)this.Game.Random.NextDouble() * TARGET_X_RANGE - TARGET_X_RANGE / 2f);
        }

        public bool Peaceful
        {
            get { return this.peaceful; }
        }

        public void BecomeAngry()
        {
            // Already angry cars are left alone, so repeated hits don't touch the sprite.
            if (this.peaceful)
            {
                this.peaceful = false;
                this.Sprite = this.Sprite == this.peacefulSpriteA ? this.angrySpriteA : this.angrySpriteB;
            }
        }

        public override void CollideWithProjectile(Projectile p)
        {
            this.BecomeAngry();

            base.CollideWithProjectile(p);
        }

        public override void CollideWithCharacter(PlayerCharacter c)
        {
            // Contact with the player only changes the mood here.
            this.BecomeAngry();
        }

        public override void Die(DamageType state)
        {
            base.Die(state);
            this.Explode(NUM_EXPLOSIONS, EXPLOSION_POSITION_STD_DEV);
            this.Spray(PARTICLE_AMOUNT, Color.Black);
            this.SprayBlood(PARTICLE_AMOUNT);
        }

        public override void Update(ControlState controlState)
        {
            // Once past targetX the X velocity is set to 0 on every tick, so the car never resumes
            // driving left and this branch stays active.
            if (this.Bounds.X < this.targetX)
            {
                float barrelY = this.Bounds.Min.Y + BARREL_POSITION.Y;

                float playerY = this.Scene.PlayerCharacter.Bounds.Center.Y;

                float dy = Math.Abs(barrelY - playerY);
                // Moves 0.25 per tick toward the player's centre height and halts once the barrel
                // is within DISTANCE_THRESHOLD of it.
                if (dy > DISTANCE_THRESHOLD && barrelY < playerY)
                    this.Velocity = new Vector2(0, 0.25f);
                else if (dy > DISTANCE_THRESHOLD)
                    this.Velocity = new Vector2(0, -0.25f);
                else
                    this.Velocity = new Vector2(0, 0);
            }

            // Every LIGHTS_PERIOD ticks, toggles between the A and B sprite of the current mood.
            this.lightsCounter = Math.Max(this.lightsCounter - 1, 0);
            if (this.lightsCounter == 0)
            {
                this.lightsCounter = LIGHTS_PERIOD;

                if (this.peaceful)
                {
                    this.Sprite = this.Sprite == this.peacefulSpriteA ? this.peacefulSpriteB : this.peacefulSpriteA;
                }
                else
                {
                    this.Sprite = this.Sprite == this.angrySpriteA ? this.angrySpriteB : this.angrySpriteA;
                }
            }

            if (!peaceful)
            {
                this.fireCounter = Math.Max(this.fireCounter - 1, 0);
                if (this.fireCounter == 0)
                {
                    this.Game.PlaySound(this.fireSound);

                    // Angry shots always fly straight left at speed 2 from the barrel position.
                    Bullet b = new Bullet(this.Scene, Vector2.Zero, new Vector2(-2, 0));
                    b.MoveCenterTo(this.Bounds.Min + BARREL_POSITION);
                    this.Scene.EnemyBullets.Add(b);

                    this.fireCounter = FIRE_PERIOD;
                }
            }

            base.Update(controlState);

            BounceY();
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[this.Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
