/*
 * Replaces a sleeping traveler with a hostile one as soon as any shot is in flight. Each traveler
 * draws one of three sprites chosen by its index and a random horizontal flip. Every update checks
 * the scene's player bullets and its enemy bullets of type Bullet. If any exist, Anger marks this
 * object for removal and adds an AngryTraveler with the same index at the same corner.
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
    class AwakeTraveler : BackgroundObject
    {
        /// <summary>
        /// Indexed by number, so number must be 0, 1 or 2.
        /// </summary>
        public static readonly string[] SPRITES =
        {
            "Graphics/awaketravelera",
            "Graphics/awaketravelerb",
            "Graphics/awaketravelerc"
        };

        int number;

        public AwakeTraveler(ActionScene scene, Vector2 position, int number)
            : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.MIDDLE)
        {
            this.number = number;
            ScrollWithScene = true;
            // The base gets a one-pixel placeholder, so the real sprite is loaded here and the
            // bounds are resized to it while X and Y are kept.
            Sprite = Game.Content.Load<Texture2D>(SPRITES[number]);
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
            FlipHorizontally = Game.Random.Next(2) == 1;
        }



        public void Anger()
        {
            // The traveler leaves the background list and an AngryTraveler with the same sprite
            // index takes its place among the enemies.
            Remove = true;
            AngryTraveler a = new AngryTraveler(Scene, Bounds.Min, number);
            Scene.EnemyCharacters.Add(a);
        }

        public override void Update(ControlState state)
        {
            // The enemy-bullet test counts only Bullet instances, so other enemy projectiles do
            // not wake the traveler.
            if (Scene.PlayerBullets.Count != 0 || Scene.EnemyBullets.Count(b => b is Bullet) != 0)
            {
                Anger();
            }
            base.Update(state);
        }
    }
}
