using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Saucer Enemy
    /// 
    /// Moves back and forth, stops at the right edge, then swoops down
    /// </summary>
    public class Saucer : EnemyCharacter
    {
        // constants
        public const string SPRITE = "Graphics/saucer";
        public const string FIRE_SOUND = "Sounds/laser";
        public const int FIRE_PERIOD = 20; // how often second power bullet can be fired
        public const int FIRE_PERIOD_NOISE = 20; // adds randomness to how long it takes to be ready again
        public const int HOVER_TIME = 15;
        public const int HEALTH = 20;
        public const int NUM_EXPLOSIONS = 6;
        public const float EXPLOSION_POSITION_STD_DEV = 5; // how tightly do the explosions cluter inthe center

        // where bullets are fired from
        public static readonly Vector2 BARREL_POSITION = new Vector2(14, 13);

        public static readonly string[] DEATH_MESSAGES = new string[] { "A flying saucer ran into *.", "A flying saucer smashed into *, killing him.", "A flying saucer flew directly into *'s head, killing him.",
                                                                       "A flying saucer crashed into *, killing him.", "A flying saucer crushed *.",
                                                                       "* died in a collision with a flying saucer.", "* died of injuries sustained in a collision with a flying saucer.",
                                                                       "* died from a flying saucer collision.",
                                                                       "* was killed by a flying saucer.", "The sharp metal edge of the flying saucer sliced into *, killing him." };

        // fields
        SoundEffect fireSound;

        int fireCounter; // counts down until the next time the ship can fire

        // boolean hover to see if its still hovering
        bool hover;
        int hoverCounter;

        // constructor
        public Saucer(ActionScene scene, Vector2 position) :
            base(scene, scene.Game.Content.Load<Texture2D>(SPRITE), position)
        {
            // save ourselves some trouble
            ScrollWithScene = false;
            fireSound = scene.Game.LoadSound(FIRE_SOUND);

            Velocity = new Vector2(0.5f, 0);

            // The first shot and every later one come after 20 to 39 frames.
            fireCounter = Saucer.FIRE_PERIOD + Game.Random.Next(Saucer.FIRE_PERIOD_NOISE);
            Health = HEALTH;
            hover = true;
            // The saucer hovers for HOVER_TIME seconds of frames before it is allowed to swoop.
            hoverCounter = HOVER_TIME * Game.TICKS_PER_SECOND;
        }

        public override void CollideWithCharacter(PlayerCharacter c)
        {
        }

        public override void Die(DamageType state)
        {
            base.Die(state);

            Explode(NUM_EXPLOSIONS, EXPLOSION_POSITION_STD_DEV); // big boom
        }

        // for hovering
        public void Hover()
        {
            hoverCounter = Math.Max(hoverCounter - 1, 0); // count to zero but don't go past it

            // switch directions if necessary
            if (Bounds.Max.X > Game.DisplayArea.Max.X && hoverCounter == 0) // swoop
            {
                hover = false;
                Velocity = new Vector2(0, 0.5f);
            }
            else if (Bounds.Max.X > Game.DisplayArea.Max.X) // move left
            {
                Velocity = new Vector2(-0.5f, 0);
            }
            // resume hovering/moving right
            else if (Bounds.Min.X + Saucer.BARREL_POSITION.X < Game.DisplayArea.Min.X)
            {
                Velocity = new Vector2(0.5f, 0);
            }
        }

        // for swooping down the screen and back up
        public void Swoop() // go down then up over and over
        {
            // switch directions if necessary
            if (Bounds.Max.Y > Game.DisplayArea.Max.Y)
            {
                Velocity = new Vector2(0, -0.5f);
            }
            // go down again
            else if (Bounds.Min.Y < Game.DisplayArea.Min.Y)
            {
                Velocity = new Vector2(0, 0.5f);
            }
        }

        public override void Update(ControlState controlState)
        {
            // first check whether it should be hovering left/right, then check up/down
            if (hover)
            {
                Hover(); 
            }
            else
            {
                Swoop();
            }
        
            // Fire a bullet?
            fireCounter = Math.Max(fireCounter - 1, 0); // count to zero but don't go past it
            if (fireCounter == 0)
            {
                Game.PlaySound(fireSound);

                // Add a bullet in the scene
                Vector2 bulletVelocity = hover ? new Vector2(0, 1f) : new Vector2(-2f, 0);
                LaserBlast blast = new LaserBlast(Scene, Vector2.Zero, bulletVelocity);
                // Shots start at the barrel offset from the sprite's top-left corner.
                blast.MoveCenterTo(Bounds.Min + BARREL_POSITION);
                Scene.EnemyBullets.Add(blast);

                fireCounter = Saucer.FIRE_PERIOD + Game.Random.Next(Saucer.FIRE_PERIOD_NOISE);
            }
                
            base.Update(controlState);
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }

    }
}
