/*
 * A short-lived sword swing projectile that hurts no one by touch and instead reflects enemy
 * shots. Its sprite and flips follow the main axis of its velocity. Each update moves every enemy
 * bullet it overlaps into the player's bullets, giving it the swing's velocity. The swing marks
 * itself for removal after TIME seconds' worth of ticks.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class SwordSwipe : Projectile
    {
        public const string RIGHT_SPRITE = "Graphics/leftrightswipe";

        public const string DOWN_SPRITE = "Graphics/updownswipe";

        public static readonly string[] DEATH_MESSAGES =
        {
            "* was killed sliced in half by a sword.",
		    "* was stabbed to death with a sword.",
		    "* was carved to pieces by a sword.",
		    "* was killed by a sword swipe to the throat.",
		    "* was killed by a sword to the chest.",
		    "* was stabbed in the heart with a sword.",
		    "* had his neck cut with a sword.",
		    "* was killed with a sword.",
		    "* was stabbed in the face with a sword.",
		    "*'s head was chopped off with a sword."
        };

        public const float TIME = 0.1f;
        int counter;

        public SwordSwipe(ActionScene scene, Vector2 position, Vector2 velocity) :
            base(scene, Math.Abs(velocity.X) <= Math.Abs(velocity.Y) ?
                    scene.Game.Content.Load<Texture2D>(RIGHT_SPRITE) :
                    scene.Game.Content.Load<Texture2D>(DOWN_SPRITE),
                position, velocity)
        {
            // Mostly leftward swings flip horizontally, mostly downward ones flip vertically,
            // mostly upward ones flip horizontally, and mostly rightward ones are not flipped.
            if (Velocity.X <= 0 && Math.Abs(Velocity.X) > Math.Abs(Velocity.Y))
            {
                FlipHorizontally = true;
            }
            else if (Velocity.Y > 0 && Math.Abs(Velocity.X) <= Math.Abs(Velocity.Y))
            {
                FlipVertically = true;
            }
            else if (Velocity.Y <= 0 && Math.Abs(Velocity.X) <= Math.Abs(Velocity.Y))
            {
                FlipHorizontally = true;
            }
            // Lifetime in frames at about 60 per second: 0.1 * 60 rounds to 6 frames.
            counter = (int)Math.Round(TIME * Game.TICKS_PER_SECOND);
        }



        /// <summary>
        /// Overridden to do nothing, so touching a character runs none of the base projectile's
        /// collision handling.
        /// </summary>
        public override void CollideWithCharacter(Character c)
        {
            return;
        }

        public override void Update(ControlState state)
        {
            // Compacts EnemyBullets in place: j reads each bullet and i marks where the next kept
            // one goes. With [A, B, C] and only B hit, A stays in slot 0, C moves into slot 1, and
            // the trailing slot is trimmed to leave [A, C].
            int i = 0;
            for (int j = 0; j < Scene.EnemyBullets.Count; j++)
            {
                // Copying before the test is harmless, since a hit bullet's slot is overwritten by
                // the next kept one or trimmed.
                Scene.EnemyBullets[i] = Scene.EnemyBullets[j];
                if (Scene.EnemyBullets[j].Bounds.Intersects(this.Bounds))
                {
                    // The deflected bullet takes the swing's velocity and becomes a player bullet.
                    Scene.EnemyBullets[j].Velocity = this.Velocity;
                    Scene.PlayerBullets.Add(Scene.EnemyBullets[j]);
                }
                else
                {
                    i = i + 1;
                }
            }
            if (i != Scene.EnemyBullets.Count)
            {
                // Trims the slots left over after compaction.
                Scene.EnemyBullets.RemoveRange(i, Scene.EnemyBullets.Count - i);
            }
            // Clamped at zero.
            counter = Math.Max(counter - 1, 0);
            if (counter == 0)
            {
                this.Remove = true;
            }
            base.Update(state);
        }

        public override String GenerateDeathMessage()
        {
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }
    }
}
