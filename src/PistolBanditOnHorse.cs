/*
 * A horse bandit with a pistol that rides in from the right and halts at a random stopping point
 * in the right part of the play area. It then fires on a timer, either straight left or, when aim
 * is set, toward the player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Linq;

namespace WagonAdventure
{
    public class PistolBanditOnHorse : BanditOnHorse
    {
        public const int MAX_INITIAL_FIRE_WAIT = 60;
        public const int FIRE_PERIOD = 90;
        public const float TARGET_X_RANGE = 40;

        int fireCounter;
        float targetX;
        bool aim;

        public PistolBanditOnHorse(ActionScene scene, Vector2 position, bool aim)
            : base(scene,position,new Pistol(scene.Game))
        {
            this.aim = aim;
            ScrollWithScene = false;
            Sprite = SpriteRight;
            FlipHorizontally = true;
            Velocity = new Vector2(-1.5f, 0f);
            // The first shot comes after 1 to 60 updates, so bandits do not fire in step.
            fireCounter = Game.Random.Next(MAX_INITIAL_FIRE_WAIT) + 1;
            // The stop point is 30% of the width in from the right edge, shifted by up to 20
            // either way; e.g. a play area from 0 to 400 gives a point in [260, 300).
            targetX = Scene.PlayArea.Max.X - Scene.PlayArea.Width * 0.3f + (float)Game.Random.NextDouble() * TARGET_X_RANGE - TARGET_X_RANGE / 2f;
        }

        public override void Update(ControlState controlState)
        {
            BoundingRectangle b = Bounds;

            // Once the left edge passes targetX the bandit stops. Nothing here sets a velocity
            // again, so it keeps firing every FIRE_PERIOD (90) updates.
            if (b.X < targetX)
            {

                Velocity = new Vector2(0f, 0f);
                fireCounter = Math.Max(fireCounter - 1, 0);

                if (fireCounter == 0)
                {
                    Game.PlaySound(Weapon.Sound);

                    Bullet bullet = new Bullet(Scene, Vector2.Zero, new Vector2(-2f, 0));
                    bullet.MoveCenterTo(Weapon.SideView.AdjustBulletPosition(FlipGunSprite(), GetGunPosition()));
                    if (aim)
                    {
                        // Aiming rescales the vector to the player's center to length 2, the same
                        // speed as the default shot; e.g. (-30, 40) becomes (-1.2, 1.6). A zero
                        // vector is left as it is, which avoids dividing by zero.
                        bullet.Velocity = Scene.PlayerCharacter.Bounds.Center - bullet.Bounds.Center;
                        if (bullet.Velocity.Length() != 0)
                            bullet.Velocity = (bullet.Velocity * 2) / bullet.Velocity.Length();
                    }
                    Scene.EnemyBullets.Add(bullet);
                    fireCounter = FIRE_PERIOD;
                }
            }

            base.Update(controlState);
        }
    }
}
