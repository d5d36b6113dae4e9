/*
 * Two on-foot player characters, each tied to a single party member. EmigrantOnFoot turns the
 * control state into shots along the aim vector or toward a held mouse, and into movement. It
 * passes every hit to its own party member and leaves blood and a corpse when that member dies.
 * Firing and drawing both use the party's shared weapon. DrunkenEmigrantOnFoot runs the same
 * update, then halves the movement and adds a random stumble that drifts in direction and switches
 * between a slow and a fast speed.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class EmigrantOnFoot : PlayerCharacter
    {
        /// <summary>
        /// Number of updates each red or white flicker phase lasts while the invincibility
        /// countdown runs.
        /// </summary>
        public const int FLICKER_PERIOD = 5;
        public const int BLOOD_AMOUNT = 40;

        private PartyMember partyMember;
        private SpriteSheetRenderer renderer;
        private Vector2 facingDirection;
        private bool peaceful;

        public EmigrantOnFoot(ActionScene scene, Vector2 position, PartyMember partyMember) :
            base(scene, scene.Game.SingleWhitePixel, position)
        {
            this.partyMember = partyMember;
            this.renderer = new EmigrantOnFootRenderer(Game.Content);
            this.facingDirection = Vector2.Zero;
            this.peaceful = false;

            // Narrows the collision box to 3 by 7 while keeping the top-left corner already held
            // in Bounds.
            this.Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, 3, 7);
        }

        public PartyMember PartyMember { get { return partyMember; } }
        public SpriteSheetRenderer Renderer { get { return renderer; } set { renderer = value; } }
        public bool Peaceful { get { return peaceful; } set { peaceful = value; } }

        public virtual void Die()
        {
            // Removal is flagged first, so the !Remove checks in the collision handlers block a
            // second Die call on later hits.
            Remove = true;

            SprayBlood(BLOOD_AMOUNT);

            EmigrantOnFootCorpse corpse = new EmigrantOnFootCorpse(Scene,
                Vector2.Zero, partyMember.FaceNumber);
            // The corpse is centred horizontally on the character, with its centre placed on the
            // character's bottom edge.
            corpse.MoveCenterTo(new Vector2(Bounds.Center.X, Bounds.Max.Y));
            Scene.BackgroundObjects.Add(corpse);
        }

        public override void CollideWithProjectile(Projectile p)
        {
            // The base call restarts invincibility and may play the hurt sound; damage then goes
            // to this character's own party member, not to a random one.
            base.CollideWithProjectile(p);

            partyMember.TakeDamage(p.GenerateDeathMessage());
            if (!Remove && partyMember.Dead)
                Die();
        }

        public override void CollideWithCharacter(EnemyCharacter c)
        {
            base.CollideWithCharacter(c);

            partyMember.TakeDamage(c.GenerateDeathMessage());
            if (!Remove && partyMember.Dead)
                Die();
        }

        public override void CollideWithPowerup(Powerup p)
        {
            base.CollideWithPowerup(p);

            {
                HealthPowerup hp = p as HealthPowerup;
                if (hp != null)
                    partyMember.Heal();
            }
        }

        /// <summary>
        /// World-space gun anchor: the left edge when flipped, otherwise 3 pixels right (the box
        /// width); both are 2 pixels down.
        /// </summary>
        public Vector2 GetGunPosition()
        {
            if (FlipHorizontally)
                return Bounds.Min + new Vector2(0, 2);
            else
                return Bounds.Min + new Vector2(3, 2);
        }

        public override void Update(ControlState state)
        {
            // Shooting
            {
                Vector2 direction = state.ShootDirection;
                float length = direction.Length();
                // Aim input takes priority; the mouse is used only when the aim vector is exactly
                // zero.
                if (!peaceful && length > 0)
                {
                    direction *= 1.0f / length;

                    facingDirection = direction;
                    FlipHorizontally = EmigrantOnFootRenderer.FlipHorizontally(facingDirection);
                    WeaponView view = Scene.EmigrantParty.Weapon.GetWeaponView(facingDirection);
                    Vector2 position = view.AdjustBulletPosition(FlipHorizontally, GetGunPosition());
                    Scene.EmigrantParty.Weapon.Fire(
                        position,
                        direction,
                        Scene,
                        false);
                }
                else if (!peaceful && length == 0 && Game.SaveState.UseMouse &&
                    state.MouseHeld && state.MouseFocus)
                {
                    direction = state.MousePosition;
                    // This first pass aims from the box's top-left corner only to choose the
                    // facing and weapon view; the shot direction is then recomputed from the
                    // bullet spawn point so the shot passes through the cursor.
                    direction -= Bounds.Min;
                    length = direction.Length();
                    if (length > 0)
                    {
                        direction *= 1.0f / length;
                        facingDirection = direction;
                        FlipHorizontally = EmigrantOnFootRenderer.FlipHorizontally(facingDirection);
                        WeaponView view = Scene.EmigrantParty.Weapon.GetWeaponView(facingDirection);
                        Vector2 position = view.AdjustBulletPosition(FlipHorizontally, GetGunPosition());
                        direction = state.MousePosition;
                        direction -= position;
                        length = direction.Length();
                        // Firing is skipped when the cursor sits exactly on the spawn point, which
                        // would otherwise divide by zero.
                        if (length > 0)
                        {
                            direction *= 1.0f / length;
                            Scene.EmigrantParty.Weapon.Fire(
                                position,
                                direction,
                                Scene,
                                false);
                        }
                    }
                }
            }

            // Movement
            {
                Vector2 direction = state.MoveDirection;
                Velocity = direction;
            }

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Integer division sets the flicker: countdown 54 gives 10, which is even, so the
            // character is red; 49 gives 9, so the character is untinted.
            bool flicker = InvincibleCountDown > 0 && InvincibleCountDown / FLICKER_PERIOD % 2 == 0;
            Color tint = flicker ? Color.Red : Color.White;

            renderer.Draw(spriteBatch, Bounds.Min, partyMember.FaceNumber, tint, FlipHorizontally);

            WeaponView view = Scene.EmigrantParty.Weapon.GetWeaponView(facingDirection);

            Vector2 position = view.AdjustGunPosition(FlipHorizontally, GetGunPosition());

            if (!peaceful && FlipHorizontally)
                spriteBatch.Draw(view.Sprite, position, null, tint, 0, Vector2.Zero,
                    new Vector2(1, 1), SpriteEffects.FlipHorizontally, 0);
            else if (!peaceful)
                spriteBatch.Draw(view.Sprite, position, null, tint);
        }
    }

    public class DrunkenEmigrantOnFoot : EmigrantOnFoot
    {
        /// <summary>
        /// Weight kept from the previous position when blending, so 0.5 keeps half of each update's
        /// movement.
        /// </summary>
        public const float SLOW_FACTOR = .5f;
        private const float FAST_STUMBLE_SPEED = 0.4f;
        private const float SLOW_STUMBLE_SPEED = 0.1f;
        private const float FAST_STUMBLE_P = 0.01f;
        private const float SLOW_STUMBLE_P = 0.02f;
        private const float STUMBLE_DIRECTION_NOISE = 0.25f;

        private Vector2 stumbleDirection;
        private bool fastStumble;

        public DrunkenEmigrantOnFoot(ActionScene scene, Vector2 position, PartyMember partyMember) :
            base(scene, position, partyMember)
        { 
            // Retries until the Gaussian sample is non-zero, so Normalize never divides by zero.
            do
            {
                stumbleDirection = Game.Random.GaussianRandomVector2();
            } while (stumbleDirection.LengthSquared() == 0);
            stumbleDirection.Normalize();
            fastStumble = false;
        }

        public override void Update(ControlState state)
        {
            Vector2 oldPosition = Bounds.Min;
            base.Update(state);
            // Blends the old and new top-left corners: a 2-pixel step right ends up 1 pixel right.
            MoveTo(oldPosition * SLOW_FACTOR + Bounds.Min * (1 - SLOW_FACTOR));

            // Two-state switch: each update, a slow stumble turns fast with chance 0.01, and a
            // fast one returns to slow with chance 0.02.
            if (fastStumble)
                fastStumble = !(Game.Random.NextDouble() < SLOW_STUMBLE_P);
            else
                fastStumble = Game.Random.NextDouble() < FAST_STUMBLE_P;

            do
            {
                // Random walk on the heading: adds scaled Gaussian noise and renormalizes, so the
                // direction drifts gradually instead of jumping.
                stumbleDirection += STUMBLE_DIRECTION_NOISE * Game.Random.GaussianRandomVector2();
            } while (stumbleDirection.LengthSquared() == 0);
            stumbleDirection.Normalize();
            MoveBy(stumbleDirection * (fastStumble ? FAST_STUMBLE_SPEED : SLOW_STUMBLE_SPEED));

            // The stumble runs after base.Update has already clamped the position, so the position
            // is clamped again.
            ConstrainToPlayArea();
        }
    }
}
