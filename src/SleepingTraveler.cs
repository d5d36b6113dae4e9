/*
 * A background traveler asleep on the ground who wakes up when disturbed. Each Update checks
 * whether the player character overlaps it, any player bullet exists, or any enemy Bullet exists.
 * When that happens, the traveler removes itself and leaves a matching sleeping bag plus an awake
 * traveler in the same spot.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    class SleepingTraveler : BackgroundObject
    {
        public const int OFFSET = 2;
        public static readonly string[] SPRITES = new string[] 
        { 
            "Graphics/sleepingtravelera", 
            "Graphics/sleepingtravelerb",
            "Graphics/sleepingtravelerc"
        };

        private int number;
        
        //Lame hack to fix C# compiler compiler bug.
        private static Func<Projectile, bool> ei;

        public SleepingTraveler(ActionScene scene, Vector2 position, int number) : base(scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.MIDDLE)
        {
            this.number = number;
            ScrollWithScene = true;
            Sprite = Game.Content.Load<Texture2D>(SPRITES[number]);
            Bounds = new BoundingRectangle(Bounds.X, Bounds.Y, Sprite.Width, Sprite.Height);
            // Next(2) gives 0 or 1, so the traveler faces either way with equal odds.
            FlipHorizontally = Game.Random.Next(2) == 1;
        }

        public override void Update(ControlState state)
        {
            BoundingRectangle playerBounds = Scene.PlayerCharacter.Bounds;
            // Any player bullet anywhere in the scene is enough, not only one that hits. Enemy
            // projectiles count only when they are of type Bullet.
            if (playerBounds.Intersects(Bounds) || Scene.PlayerBullets.Count != 0 ||
                Scene.EnemyBullets.Count((b) => b is Bullet) != 0)
            {
                Remove = true;
                // The same number picks the bag sprite, so the bag matches the traveler variant.
                // The bag also copies the flip, so it faces the same way.
                var sleepingBag = new SleepingBag(Scene, Bounds.Min, number);
                sleepingBag.FlipHorizontally = FlipHorizontally;
                Scene.BackgroundObjects.Add(sleepingBag);
                var awake = new AwakeTraveler(Scene, Bounds.Min, number);
                // The awake traveler is centered on the sleeper but 2 units lower.
                awake.MoveCenterTo(new Vector2(Bounds.Center.X, Bounds.Center.Y + OFFSET));
                Scene.BackgroundObjects.Add(awake);
            }
            // base.Update still runs on the tick the traveler is flagged for removal.
            base.Update(state);
        }
    }
}
