/*
 * A fire projectile that can expire after a fixed number of updates and picks a random death
 * message for whoever it kills. One constructor makes a flame with no time limit. The other takes
 * a tick budget, which Update counts down before flagging the flame for removal.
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
    public class Flame : BulletLikeProjectile
    {
        /// <summary>
        /// Death message choices for what happens when a player gets hit by
        /// fire
        /// </summary>
        public static readonly string[] DEATH_MESSAGES =
        {
            "* burned to death.",
            "* burned alive.",
            "* was turned to ash.",
            "*'s melted body looked like that part of the grilled cheese sandwich you cut" +
            " off.",
            "*'s body was burnt to a crisp.",
            "* was immolated.",
            "* ran around screaming on fire until he died.",
            "Technically * was not burnt to death.  Technically he suffocated" +
            " to death.  Suffocated from the smoke from his body burning.",
            "*'s burned up body was not recognizable as human remains.",
            "* died of burning to death."
        };

        private int counter;

        /// <summary>
        /// A tickCount of -1 never reaches zero in Update, so this flame has no lifetime limit.
        /// </summary>
        public Flame(ActionScene scene, Vector2 position, Vector2 velocity) :
            this(scene, position, velocity, -1)
        {
        }

        public Flame(ActionScene scene, Vector2 position, Vector2 velocity,
            int tickCount) :
            base(scene, position, velocity, new Color[] { Color.Orange, Color.Red })
        {
            counter = tickCount;
            DamageType = DamageType.FIRE;
        }

        public override void Update(ControlState state)
        {
            // Only positive counts are decremented, so a negative count stays put and zero means
            // removal. With tickCount 3 the flame is flagged on its third Update, and with 0 on
            // its first.
            if (counter > 0)
            {
                counter--;
            }
            if (counter == 0)
            {
                Remove = true;
            }
            // The base update still runs on the tick the flame is flagged.
            base.Update(state);
        }

        public override string GenerateDeathMessage()
        {
            // Next(Length) picks an index from 0 to Length - 1, so any message in the table can be
            // chosen.
            return DEATH_MESSAGES[Game.Random.Next(DEATH_MESSAGES.Length)];
        }

    }
}
