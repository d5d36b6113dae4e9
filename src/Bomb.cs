/*
 * A one-shot weapon. Building it loads a powerup icon and an explosion sound, and sets three views
 * that share one sprite name, a handle at the origin and a barrel at (0.5, 0.5). Firing runs the
 * base fire only when CanFire allows it, shakes the controller for player shots, then starts a
 * bombing run. The run puts a Bomber just off the play area's left edge and adds a BombingRun
 * component to the scene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class Bomb : Weapon
    {
        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0, 0);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(1f / 2f, 1f / 2f);
        public const string SIDE_SPRITE = "Graphics/invisiblepixel";

        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 0);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(1f / 2f, 1f / 2f);
        public const string FRONT_SPRITE = "Graphics/invisiblepixel";

        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 0);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(1f / 2f, 1f / 2f);
        public const string BACK_SPRITE = "Graphics/invisiblepixel";

        public const string POWERUP_ICON = "Graphics/bombpowerup";
        public const string SOUND = "Sounds/explosion";

        /// <summary>
        /// Both values go unchanged to the Weapon base constructor, which decides how they limit
        /// firing.
        /// </summary>
        public const int FIRE_PERIOD = 60;
        public const int AMMO = 1;

        public Bomb(Game game)
            : base(game, game.Content.Load<Texture2D>(POWERUP_ICON), game.LoadSound(SOUND), AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE), SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE), FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE), BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene, bool firedByEnemy)
        {
            // When CanFire is false, everything is skipped, including the base fire, so a blocked
            // shot spawns no bomber.
            if (CanFire)
            {
                base.Fire(position, direction, scene, firedByEnemy);

                // Only player shots rumble the controller, but an enemy-fired bomb still starts a
                // full bombing run.
                if (!firedByEnemy)
                    Game.VibrationState.Vibrate(120, 0.0f, 1.0f);

                // Make a bombing run that starts just off the left of the play area
                Bomber bomber = new Bomber(scene, Vector2.Zero);
                // The centre x is the left edge minus half the bomber's width, so its right side
                // meets the border. For example, an edge at 0 and a width of 40 give a centre x of
                // -20, at the play area's vertical middle.
                bomber.MoveCenterTo(new Vector2(scene.PlayArea.Min.X - bomber.Bounds.Width / 2, scene.PlayArea.Center.Y));
                scene.BackgroundObjects.Add(bomber);
                // The bomber goes into the scene's background objects, while the run is a separate
                // component; the two are created together on every successful fire.
                scene.Components.Add(new BombingRun(scene));
            }
        }
    }
}
