/*
 * Wagon-like player character built from a vehicle sprite, an ox sprite and a seated emigrant
 * holding the party's weapon. It always fires to the right and moves at the wagon type's speed.
 * Hits are tested in two stages: a small box around the emigrant, then a per-pixel check of the
 * vehicle sprite's opaque pixels. Each hit damages a random party member, and the vehicle is
 * destroyed only once every member is dead.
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
    public class Vehicle : PlayerCharacter
    {
        public const int FLICKER_PERIOD = 5;
        public const int BLOOD_AMOUNT = 40;

        private SittingEmigrantRenderer emigrantRenderer;
        private Texture2D oxSprite;
        private Vector2 emigrantPosition, oxPosition;
        /// <summary>
        /// Scratch buffer sized for the whole sprite and reused, so each pixel test reads texture
        /// data without allocating.
        /// </summary>
        private Color[] hitTest;

        public Vehicle(ActionScene scene, Vector2 position, WagonView view) :
            base(scene, view.Sprite, position)
        {
            this.emigrantRenderer = new SittingEmigrantRenderer(Game.Content);
            this.oxSprite = view.OxSprite;
            this.emigrantPosition = view.EmigrantPosition;
            this.oxPosition = view.OxPosition;
            this.hitTest = new Color[Sprite.Width * Sprite.Height];
        }

        public Vector2 EmigrantPosition { get { return emigrantPosition; } }
        public SittingEmigrantRenderer EmigrantRenderer { get { return emigrantRenderer; } }
        public Vector2 OxPosition { get { return oxPosition; } set { oxPosition = value; } }
        public Texture2D OxSprite { get { return oxSprite; } set { oxSprite = value; } }

        public override bool CollidesWith(ActionSceneObject o)
        {
            // check the emigrant: 
            {
                // The seated emigrant's 3 by 5 box at its offset counts as a hit even where the
                // vehicle sprite is transparent.
                BoundingRectangle emigrantBounds = new BoundingRectangle(
                    Bounds.X + EmigrantPosition.X,
                    Bounds.Y + EmigrantPosition.Y,
                    3,
                    5);
                if (emigrantBounds.Intersects(o.Bounds))
                    return true;
            }

            {
                // Check surrounding box.
                BoundingRectangle intersection =
                    new BoundingRectangle(Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
                // Clips the vehicle's box to the other object's box, then shifts the result into
                // sprite-local coordinates.
                intersection.Min.X = Math.Max(intersection.Min.X, o.Bounds.Min.X);
                intersection.Min.Y = Math.Max(intersection.Min.Y, o.Bounds.Min.Y);
                intersection.Max.X = Math.Min(intersection.Max.X, o.Bounds.Max.X);
                intersection.Max.Y = Math.Min(intersection.Max.Y, o.Bounds.Max.Y);
                intersection.MoveBy(-Bounds.Min);

                Rectangle testRect = new Rectangle(
                    (int)Math.Round(intersection.X),
                    (int)Math.Round(intersection.Y),
                    (int)Math.Round(intersection.Width),
                    (int)Math.Round(intersection.Height));
                // Clamps to the texture: a start past the last column or row, or an empty overlap,
                // means no hit. Example: vehicle at (10,10) with a 20 by 10 sprite, object
                // spanning x 12..15 and y 5..20, gives a local rectangle at (2,0) of width 3 and
                // height 10.
                testRect.X = Math.Max(testRect.X, 0);
                testRect.Y = Math.Max(testRect.Y, 0);
                if (testRect.X > Sprite.Width - 1 || testRect.Y > Sprite.Height - 1)
                    return false;
                testRect.Width = Math.Min(testRect.Width, Sprite.Width - testRect.X)
                    ;
                testRect.Height = Math.Min(testRect.Height, Sprite.Height - testRect.Y);
                if (testRect.Width <= 0 || testRect.Height <= 0)
                    return false;

                // GetData fills hitTest row by row for just the clipped rectangle; any pixel with
                // non-zero alpha counts as a collision.
                Sprite.GetData<Color>(0, testRect, hitTest, 0, testRect.Width * testRect.Height);
                for (int i = 0; i < testRect.Width * testRect.Height; i++)
                {
                    if (hitTest[i].A != 0)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Leaves a flipped exploding wreck of the vehicle and a flipped ox, both added to the
        /// background objects.
        /// </summary>
        public virtual void Die()
        {
            Remove = true;

            SprayBlood(BLOOD_AMOUNT);

            BackgroundObject b = new ExplodingWreckage(Scene, Sprite, Bounds.Min);
            b.FlipVertically = true;
            Scene.BackgroundObjects.Add(b);
            b = new BackgroundObject(Scene, oxSprite, Bounds.Min + oxPosition, BackgroundObjectLayer.MIDDLE);
            b.FlipVertically = true;
            b.ScrollWithScene = true;
            Scene.BackgroundObjects.Add(b);
        }

        public override void CollideWithProjectile(Projectile p)
        {
            base.CollideWithProjectile(p);
            // The vehicle dies only once AllDead holds, not when the first member dies.
            Scene.EmigrantParty.TakeDamage(p.GenerateDeathMessage());
            if (!Remove && Scene.EmigrantParty.AllDead)
                Die();
        }

        public override void CollideWithCharacter(EnemyCharacter c)
        {
            base.CollideWithCharacter(c);
            Scene.EmigrantParty.TakeDamage(c.GenerateDeathMessage());
            if (!Remove && Scene.EmigrantParty.AllDead)
                Die();
        }

        public override void CollideWithPowerup(Powerup p)
        {
            base.CollideWithPowerup(p);

            {
                // Heals the party member with the lowest health.
                HealthPowerup hp = p as HealthPowerup;
                if (hp != null)
                    Scene.EmigrantParty.Heal();
            }
        }

        public override void Update(ControlState state)
        {
            // Shooting
            if (state.ShootHeld &&
                Scene.EmigrantParty.Weapon.CanFire)
            {
                // Muzzle point: the seated emigrant's gun anchor, shifted from the weapon's handle
                // offset to its barrel offset in the side view.
                Vector2 position = Bounds.Min + emigrantPosition + SittingEmigrantRenderer.GUN_POSITION;
                position -= Scene.EmigrantParty.Weapon.SideView.HandlePosition;
                position += Scene.EmigrantParty.Weapon.SideView.BarrelPosition;
                Scene.EmigrantParty.Weapon.Fire(
                    position,
                    new Vector2(1, 0),
                    Scene,
                    false);
            }

            // Movement
            Vector2 direction = state.MoveDirection;
            // Speed comes from the wagon type, unlike the on-foot character, which uses the raw
            // move direction.
            Velocity = direction * Scene.EmigrantParty.WagonType.Speed;

            base.Update(state);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            bool flicker = InvincibleCountDown > 0 && InvincibleCountDown / FLICKER_PERIOD % 2 == 0;
            Color tint = flicker ? Color.Red : Color.White;

            spriteBatch.Draw(Sprite, Bounds.Min, null, tint);
            spriteBatch.Draw(oxSprite, Bounds.Min + oxPosition, null, tint);
            // The seat shows the first party member's face and stays empty for an empty party.
            if (Scene.EmigrantParty.PartyMembers.Count != 0)
                emigrantRenderer.Draw(spriteBatch, Bounds.Min + emigrantPosition,
                    Scene.EmigrantParty.PartyMembers[0].FaceNumber, tint);

            // draw gun:
            Vector2 gunPosition = Bounds.Min + emigrantPosition + SittingEmigrantRenderer.GUN_POSITION;
            // Same anchor as for shooting, minus the handle offset, so the grip lands on the
            // anchor.
            gunPosition -= Scene.EmigrantParty.Weapon.SideView.HandlePosition;
            spriteBatch.Draw(Scene.EmigrantParty.Weapon.SideView.Sprite, gunPosition, null, tint);
        }
    }
}
