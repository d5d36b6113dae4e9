/*
 * Defines a flower weapon with unlimited ammunition whose shots leave a pink heart at the firing
 * point. The constructor hands the icon, sound, ammo mode and fire period to the Weapon base and
 * builds one view per facing from the same sprite. Fire runs only when CanFire is true: it calls
 * the base Fire, makes the controller rumble for player shots, and adds a PinkHeart to the scene's
 * background objects.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace WagonAdventure
{
    public class HeldFlower : Weapon
    {
        /// <summary>
        /// All three facings use the same handle and barrel offsets, so the flower is held the same
        /// way whichever direction the character faces.
        /// </summary>
        public static readonly Vector2 SIDE_HANDLE_POSITION = new Vector2(1, 3);
        public static readonly Vector2 SIDE_BARREL_POSITION = new Vector2(1.5f, 1.5f);

        public static readonly Vector2 FRONT_HANDLE_POSITION = new Vector2(1, 3);
        public static readonly Vector2 FRONT_BARREL_POSITION = new Vector2(1.5f, 1.5f);

        public static readonly Vector2 BACK_HANDLE_POSITION = new Vector2(1, 3);
        public static readonly Vector2 BACK_BARREL_POSITION = new Vector2(1.5f, 1.5f);

        public const string SIDE_SPRITE = "Graphics/flower";
        public const string FRONT_SPRITE = "Graphics/flower";
        public const string BACK_SPRITE = "Graphics/flower";
        public const string ICON_SPRITE = "Graphics/flowerpowerup";

        public const string SOUND = "Sounds/flower";

        /// <summary>
        /// Handed to the Weapon base as the fire period between shots.
        /// </summary>
        public const int FIRE_PERIOD = 40;

        public HeldFlower(Game game)
            : base(game, game.Content.Load<Texture2D>(ICON_SPRITE),
                   game.LoadSound(SOUND), INFINITE_AMMO, FIRE_PERIOD)
        {
            SideView = new WeaponView(game.Content.Load<Texture2D>(SIDE_SPRITE),
                                              SIDE_HANDLE_POSITION, SIDE_BARREL_POSITION);

            FrontView = new WeaponView(game.Content.Load<Texture2D>(FRONT_SPRITE),
                                               FRONT_HANDLE_POSITION, FRONT_BARREL_POSITION);

            BackView = new WeaponView(game.Content.Load<Texture2D>(BACK_SPRITE),
                                              BACK_HANDLE_POSITION, BACK_BARREL_POSITION);
        }

        public override void Fire(Vector2 position, Vector2 direction, ActionScene scene,
                                  bool firedByEnemy)
        {
            // When CanFire is false nothing happens at all: no base call, no rumble and no heart.
            if (CanFire)
            {
                base.Fire(position, direction, scene, firedByEnemy);

                // Enemy shots never vibrate the controller; only the player's do.
                if (!firedByEnemy)
                {
                    Game.VibrationState.Vibrate(5, 0, 0.75f);
                }

                // The heart is built at the origin and then centred on the firing point; it goes
                // into BackgroundObjects rather than either bullet list.
                PinkHeart pinkHeart = new PinkHeart(scene, Vector2.Zero);

                pinkHeart.MoveCenterTo(position);
                scene.BackgroundObjects.Add(pinkHeart);
            }
        }
    }
}
