using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace WagonAdventure {
    /// <summary>
    /// A bandit riding on horseback.
    /// </summary>
    public class SwarmingBanditOnHorse : BanditOnHorse {
        #region Constants
        /// <summary>
        /// Fire once every 45 ticks.
        /// </summary>
        public const int FIRE_PERIOD = 45;
        #endregion

        #region Fields
        /// <summary>
        /// Takes a shot when 0.
        /// </summary>
        private int fireCounter;

        /// <summary>
        /// No waiting between shots.
        /// </summary>
        private bool rapidFire;
        #endregion

        #region Constructors
        /// <summary>
        /// A bandit.
        /// </summary>
        public SwarmingBanditOnHorse(ActionScene scene, Vector2 position,
            bool runRight, Weapon weapon, bool rapidFire)
            : base(scene, position, weapon) {
            // With rapid fire the counter is never reset, so the bandit shoots whenever the weapon
            // allows it.
            this.rapidFire = rapidFire;
            // The first shot comes after 1 to 45 ticks, so bandits in a swarm don't all fire
            // together.
            fireCounter = Game.Random.Next(FIRE_PERIOD) + 1;
            // The bandit rides at a set 1.5 pixels per tick, and its sprite faces the way it
            // travels.
            Velocity = runRight ? new Vector2(1.5f, 0) :
                new Vector2(-1.5f, 0);
            FlipHorizontally = runRight;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fires at the player periodically.
        /// </summary>
        /// <param name="controlState">Passed to the weapon and the base.</param>
        public override void Update(ControlState controlState) {
            // update aim first
            bool directionRight = Scene.PlayerCharacter.Bounds.Center.X <
                Bounds.Center.X;
            // A flipped sprite reverses which side is left and right, so the aim direction is
            // inverted to match.
            directionRight = FlipHorizontally ? !directionRight :
                directionRight;
            Sprite = directionRight ? SpriteLeft : SpriteRight;

            // The counter never drops below zero, so it stays ready until the weapon can fire.
            fireCounter = Math.Max(fireCounter - 1, 0);
            // The weapon is updated every tick, even between shots, so its own cooldown keeps
            // running.
            Weapon.Update(controlState);
            if (fireCounter == 0 && Weapon.CanFire) {
                if (!rapidFire) {
                    // The counter is only reset when a shot is actually fired, so a weapon that
                    // can't fire yet does not throw away a turn.
                    fireCounter = FIRE_PERIOD;
                }

                Vector2 firePosition = Weapon.SideView.AdjustBulletPosition(
                    FlipGunSprite(), GetGunPosition());
                Vector2 fireVelocity = Scene.PlayerCharacter.Bounds.Center -
                    firePosition;
                // If the bandit sits right on the player's centre, the zero vector is left as it
                // is instead of normalised.
                if (fireVelocity.Length() > 0) {
                    fireVelocity.Normalize();
                }
                Weapon.Fire(firePosition, fireVelocity, Scene, true);
            }

            // The base update runs after firing, so the shot leaves from the position before this
            // tick's move.
            base.Update(controlState);
        }
        #endregion        
    }
}
