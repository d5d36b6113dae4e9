/*
 * Defines a pistol whose fire period is re-rolled every update, giving uneven gaps between shots.
 * Its shots create GlitchBullets that go into the scene's player or enemy bullet list. The side,
 * front and back sprites load in the constructor, while the base Weapon receives the icon, sound,
 * ammo count and MIN_FIRE_PERIOD.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace WagonAdventure 
{
    public class GlitchPistol : Weapon
    {

        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(1, .5f);
        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(.5f, .5f);
        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(0, 1);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(.5f, .5f);
        public const string SIDE_SPRITE = "Graphics/glitchpistol";
        public const string FRONT_SPRITE = "Graphics/glitchpistolfront";
        public const string BACK_SPRITE = "Graphics/glitchpistolback";
        public const string POWERUP_ICON = "Graphics/glitchpistolpowerup";
        public const int MIN_FIRE_PERIOD = 5;
        public const int INITIAL_FIRE_PERIOD = 5;
        public const int MAX_FIRE_PERIOD = 35;
        public const int BULLET_SPEED = 3;
        public const int ENEMY_BULLET_SPEED = 2;
        public const int FINITE_AMMO = 25;
        public static string SOUND = "Sounds/firebreath";
      


        public GlitchPistol(Game game, bool finiteAmmo)
            : base(game, game.Content.Load<Texture2D>(POWERUP_ICON), game.LoadSound(SOUND), finiteAmmo?FINITE_AMMO : INFINITE_AMMO, MIN_FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE), SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);
            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE), FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);
            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE), BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
            // Random.Next(31) yields 0 to 30, so the period lands between 5 and 35 inclusive.
            FirePeriod = this.Game.Random.Next(MAX_FIRE_PERIOD - INITIAL_FIRE_PERIOD + 1) + INITIAL_FIRE_PERIOD;
        }

        public override void Update(ControlState state)
        {
            // Rolled again before every base update, so the base sees a new period from that range
            // at each step.
            FirePeriod = this.Game.Random.Next(MAX_FIRE_PERIOD - INITIAL_FIRE_PERIOD + 1) + INITIAL_FIRE_PERIOD;
            base.Update(state);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene,bool firedByEnemy)
        {
            if (CanFire)
            {
                base.Fire(position, direction, scene,firedByEnemy);
                // Only the player's shots make the controller vibrate.
                if (!firedByEnemy)
                {
                    Game.VibrationState.Vibrate(5, 0, .75f);
                }
                // A zero direction cannot be normalized; base.Fire has already run by now, but no
                // bullet is created.
                if (direction.Length() == 0)
                    return;
                // Normalized, then given the enemy's or the player's bullet speed.
                direction = direction * (firedByEnemy ? ENEMY_BULLET_SPEED : BULLET_SPEED) / direction.Length();
                // Example: a direction of (3, 4) has length 5, so a player shot becomes (1.8, 2.4)
                // and an enemy shot (1.2, 1.6).
                GlitchBullet gb = new GlitchBullet(scene, position,direction);
                // Centres the bullet on the firing point instead of placing its corner there.
                gb.MoveCenterTo(position);
                if (firedByEnemy)
                    scene.EnemyBullets.Add(gb);
                else
                    scene.PlayerBullets.Add(gb);
            }
        }
    }
}
