/*
 * Defines a sword weapon that fires short-lived SwordSwipe projectiles instead of bullets. The
 * sword can have limited or unlimited uses. Each direction has a holding view and a swipe view.
 * Fire starts a swipe counter, and Update shows the swipe views while that counter is above zero
 * and the holding views after it runs out. Swipes go into the scene's player or enemy bullet lists
 * like any projectile, and player swings rumble the controller.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WagonAdventure;

namespace WagonAdventure
{
    public class Sword : Weapon
    {
        public const string SIDE_SPRITE = "Graphics/sword";
        /// <summary>
        /// Holding and swipe sprites use different handle points but share the barrel point, so
        /// swipes spawn from the same spot whichever view is showing.
        /// </summary>
        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(1, 5);
        public const string SIDE_SWIPE_SPRITE = "Graphics/swordsideswipe";
        public static readonly Vector2 SIDE_SWIPE_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(4, 4);

        public const string FRONT_SPRITE = "Graphics/sword";
        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(1, 5);
        public const string FRONT_SWIPE_SPRITE = "Graphics/swordfrontswipe";
        public static readonly Vector2 FRONT_SWIPE_HANDLE_POSITION = new Vector2(1, 0);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(1, 12);

        public const string BACK_SPRITE = "Graphics/sword";
        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(1, 5);
        public const string BACK_SWIPE_SPRITE = "Graphics/swordbackswipe";
        public static readonly Vector2 BACK_SWIPE_HANDLE_POSITION = new Vector2(1, 0);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(1, 1);

        public const string SOUND = "Sounds/arrow";

        /// <summary>
        /// With finiteAmmo the sword gets this many uses; otherwise INFINITE_AMMO is passed.
        /// </summary>
        public const int FINITE_AMMO = 25;
        /// <summary>
        /// FIRE_PERIOD is passed to the base constructor, and CanFire there governs swing spacing.
        /// </summary>
        public const int FIRE_PERIOD = 20;
        public const int SWIPE_SPEED = 2;
        /// <summary>
        /// Both swipe speeds are 2, so player and enemy swipes travel at the same speed.
        /// </summary>
        public const int ENEMY_SWIPE_SPEED = 2;

        /// <summary>
        /// Counts down the ticks for which the swipe views are shown. Fire sets it to 10, and zero
        /// means holding.
        /// </summary>
        private int swipingCounter;

        private WeaponView sideSwipeView;
        private WeaponView frontSwipeView;
        private WeaponView backSwipeView;

        /// <summary>
        /// Keep the holding views so Update can restore them after a swipe, since SideView,
        /// FrontView and BackView get overwritten.
        /// </summary>
        private WeaponView sideHoldingView;
        private WeaponView frontHoldingView;
        private WeaponView backHoldingView;

        /// <summary>
        /// finiteAmmo selects FINITE_AMMO uses or INFINITE_AMMO.
        /// </summary>
        public Sword(Game game, bool finiteAmmo)
            : base(game, game.Content.Load<Texture2D>("Graphics/swordpowerup"), game.LoadSound(SOUND), finiteAmmo ? FINITE_AMMO : INFINITE_AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE), SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            sideHoldingView = SideView;
            sideSwipeView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SWIPE_SPRITE), SIDE_SWIPE_HANDLE_POSITION, SIDE_BARREL_POSITION);

            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE), FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            frontHoldingView = FrontView;
            frontSwipeView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SWIPE_SPRITE), FRONT_SWIPE_HANDLE_POSITION, FRONT_BARREL_POSITION);

            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE), BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
            backHoldingView = BackView;
            backSwipeView = new WeaponView(game.Content.Load<Texture2D>(BACK_SWIPE_SPRITE), BACK_SWIPE_HANDLE_POSITION, BACK_BARREL_POSITION);
            swipingCounter = 0;
        }

        public override void Update(ControlState state)
        {
            // The base update runs before the swipe countdown.
            base.Update(state);
            // After Fire sets 10, the next nine Updates show the swipe views (counts 9 to 1), and
            // the tenth restores the holding views. The counter never goes below zero.
            swipingCounter = Math.Max(swipingCounter - 1, 0);

            if (swipingCounter > 0)
            {
                SideView = sideSwipeView;
                FrontView = frontSwipeView;
                BackView = backSwipeView;
                // Returning here keeps the swipe views from being replaced by the holding views
                // below.
                return;
            }

            SideView = sideHoldingView;
            FrontView = frontHoldingView;
            BackView = backHoldingView;
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy)
        {
            if (CanFire)
            {
                // Set only when CanFire is true, so a blocked swing shows no swipe.
                swipingCounter = 10;

                base.Fire(position, direction, scene, firedByEnemy);

                if (!firedByEnemy)
                {
                    Game.VibrationState.Vibrate(5, 0f, .75f);
                }

                // A zero direction still shows the swipe views and runs the base firing step, but
                // creates no SwordSwipe and avoids dividing by zero.
                if (direction.Length() != 0f)
                {
                    // Scales the direction to length 2, so (0, 5) becomes (0, 2).
                    direction *= (firedByEnemy ? ENEMY_SWIPE_SPEED : SWIPE_SPEED) / direction.Length();
                    SwordSwipe swipe = new SwordSwipe(scene, position, direction);
                    swipe.MoveCenterTo(position);
                    if (firedByEnemy)
                    {
                        // Swipes go into the scene's bullet lists, so the scene handles them the
                        // same way it handles bullets.
                        scene.EnemyBullets.Add(swipe);
                    }
                    else
                    {
                        scene.PlayerBullets.Add(swipe);
                    }
                }
            }
        }
    }
}
