/*
 * A helicopter enemy driven by a state machine on each Update. It flies left until it is fully
 * inside the play area's right edge. Then it hovers, lining its barrel up with the player
 * vertically and firing aimed bullets, for HOVER_LENGTH ticks. After that it charges left across
 * the play area, retreats right past the far edge and hovers again. The rotor animates on its own
 * by swapping two sprites every BLADES_PERIOD ticks.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure
{
    public class PoliceHelicopter : EnemyCharacter
    {
        /// <summary>
        /// Offset from the top-left corner where bullets spawn; its Y is the height lined up with
        /// the player.
        /// </summary>
        public static readonly Vector2 BARREL_POSITION = new Vector2(9, 8.5f);
        public const string SPRITE_A = "Graphics/policehelicoptera";
        public const string SPRITE_B = "Graphics/policehelicopterb";
        public const string FIRE_SOUND = "Sounds/pistol";
        public const int FIRE_PERIOD = 25;
        public const int HEALTH = 40;
        public const int BLADES_PERIOD = 5;
        /// <summary>
        /// Vertical gap, in the same units as Bounds, within which hovering stops moving.
        /// </summary>
        public const int DISTANCE_THRESHOLD = 1;
        public const int NUM_EXPLOSIONS = 6;
        public const float EXPLOSION_POSITION_STD_DEV = 5.0f;
        public const int HOVER_LENGTH = 4 * Game.TICKS_PER_SECOND;

        public static readonly string[] DEATH_MESSAGES = {
    "The spinning blades of the flying machine sliced * in half.",
    "The spinning blades of the flying machine decapitated *.",
    "The spinning blades of the flying machine cut * into pieces.",
    "The spinning blades of the flying machine cut the top half of *'s head off.  He died.",
    "The spinning blades of the flying machine turned * into chunks of meat.",
    "*'s head got caught in the spinning blades of the flying machine.",
    "* was killed by the flying machine.",
    "The flying machine rammed into *, killing him.",
    "The flying machine smashed into *, killing him",
    "The flying machine killed *."
};

        private Texture2D spriteA;
        private Texture2D spriteB;

        private SoundEffect fireSound;
        private int fireCounter;
        private int stateCounter;
        private int bladesCounter;
        private PoliceHelicopterState state;

        public PoliceHelicopter(ActionScene scene, Vector2 position, bool peaceful)
            : base(scene, scene.Game.SingleWhitePixel, position)
        {
            ScrollWithScene = false;
            spriteA = scene.Game.Content.Load<Texture2D>(SPRITE_A);
            spriteB = scene.Game.Content.Load<Texture2D>(SPRITE_B);
            Sprite = spriteA;
            // Rebuilt at the sprite's width and height, keeping the position passed to the base
            // constructor.
            Bounds = new BoundingRectangle(
                Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height
            );
            fireSound = scene.Game.LoadSound(FIRE_SOUND);

            fireCounter = FIRE_PERIOD;
            bladesCounter = BLADES_PERIOD;

            Health = HEALTH;

            state = PoliceHelicopterState.ENTER;
            // stateCounter is set when entering HOVER, from Enter or Retreat.
            stateCounter = 0;
        }

        public override void CollideWithCharacter(PlayerCharacter c)
        {
        }

        public override void Die(DamageType state)
        {
            base.Die(state);
            // Passes six explosions and a spread of 5 to Explode.
            Explode(NUM_EXPLOSIONS, EXPLOSION_POSITION_STD_DEV);
        }

        public void Enter()
        {
            Velocity = new Vector2(-1.0f, 0.0f);
            // Velocity stays at -1 for the tick that switches to HOVER.
            if (Bounds.Max.X < Scene.PlayArea.Max.X)
            {
                state = PoliceHelicopterState.HOVER;
                stateCounter = HOVER_LENGTH;
            }
        }

        public void Hover()
        {
            float currenty = Bounds.Min.Y + BARREL_POSITION.Y;
            float playery = Scene.PlayerCharacter.Bounds.Center.Y;
            float distanceToMove = Math.Abs(currenty - playery);
            // Moves 0.25 per tick toward the player's center height and stops within one unit, so
            // it does not step back and forth across it.
            if (distanceToMove > DISTANCE_THRESHOLD && currenty < playery)
            {
                Velocity = new Vector2(0, 0.25f);
            }
            else if (distanceToMove > DISTANCE_THRESHOLD)
            {
                Velocity = new Vector2(0, -0.25f);
            }
            else
            {
                Velocity = new Vector2(0, 0);
            }

            fireCounter = Math.Max(fireCounter - 1, 0);
            stateCounter = Math.Max(stateCounter - 1, 0);
            // The switch to CHARGE is only checked on a fire tick. Hovering therefore lasts until
            // the first fire tick after stateCounter runs out, and that tick fires nothing.
            // fireCounter is not reset between states, so the first shot of a hover can come
            // early.
            if (fireCounter == 0)
            {
                if (stateCounter == 0)
                {
                    state = PoliceHelicopterState.CHARGE;
                }
                else
                {
                    Game.PlaySound(fireSound);
                    Bullet b = new Bullet(Scene, Vector2.Zero, Vector2.Zero);
                    b.MoveCenterTo(Bounds.Min + BARREL_POSITION);
                    b.Velocity = Scene.PlayerCharacter.Bounds.Center - b.Bounds.Center;
                    if (b.Velocity.Length() != 0)
                    {
                        // Aims at the player's center at speed 2; a zero-length offset leaves the
                        // bullet still.
                        b.Velocity = b.Velocity * 2.0f / b.Velocity.Length();
                    }
                    Scene.EnemyBullets.Add(b);
                }
                fireCounter = FIRE_PERIOD;
            }
        }

        /// <summary>
        /// Holds still while counting down stateCounter, then switches to CHARGE.
        /// </summary>
        public void Pause()
        {
            Velocity = new Vector2(0, 0);
            stateCounter = Math.Max(stateCounter - 1, 0);
            if (stateCounter == 0)
            {
                state = PoliceHelicopterState.CHARGE;
            }
        }

        public void Charge()
        {
            Velocity = new Vector2(-3.0f, 0.0f);
            // The charge ends once the left edge passes the play area's left edge.
            if (Bounds.X < Scene.PlayArea.X)
            {
                state = PoliceHelicopterState.RETREAT;
            }
        }

        public void Retreat()
        {
            Velocity = new Vector2(2.0f, 0.0f);
            // The retreat ends once the right edge passes the play area's right edge, which starts
            // a fresh hover.
            if (Bounds.Max.X > Scene.PlayArea.Max.X)
            {
                state = PoliceHelicopterState.HOVER;
                stateCounter = HOVER_LENGTH;
            }
        }
        
        public override void Update(ControlState controlState)
        {
            bladesCounter = Math.Max(bladesCounter - 1, 0);
            if (bladesCounter == 0)
            {
                bladesCounter = BLADES_PERIOD;
                // Flips between the two rotor frames whatever the state.
                Sprite = (Sprite == spriteA ? spriteB : spriteA);
            }

            // Each handler sets Velocity before base.Update runs.
            switch (state)
            {
                case PoliceHelicopterState.ENTER:
                    Enter();
                    break;
                case PoliceHelicopterState.HOVER:
                    Hover();
                    break;
                case PoliceHelicopterState.CHARGE:
                    Charge();
                    break;
                case PoliceHelicopterState.RETREAT:
                    Retreat();
                    break;
            }

            base.Update(controlState);
        }

        public override string GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
