/*
 * A mounted enemy holding a Weapon. It is drawn with either a left or right texture plus an
 * optional horizontal flip, and the weapon's side-view sprite is drawn over it at a computed gun
 * position. This class sets no velocity and never fires the weapon. It exposes both textures and
 * the weapon through properties. Touching the player does nothing. On death it leaves remains
 * according to the damage type and always adds a riderless BanditHorse to the scene's enemies.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    public class BanditOnHorse : EnemyCharacter
    {
        public const String SPRITE_LEFT = "Graphics/banditonhorseleft";
        public const String SPRITE_RIGHT = "Graphics/banditonhorseright";
        /// <summary>
        /// Gun anchor offsets from the top-left corner for each texture in the unflipped pose.
        /// GetGunPosition mirrors them when the sprite is flipped.
        /// </summary>
        public readonly static Vector2 GUN_POSITION_LEFT = new Vector2(4, 2);
        public readonly static Vector2 GUN_POSITION_RIGHT = new Vector2(7, 2);
        public const int BLOOD_AMOUNT = 40;
        public const int EXPLOSION_CHUNKS = 4;
        public readonly static String[] DEATH_MESSAGES = {
                                                   "* was trampled to death by the bandit's horse.",
                                                   "* was shot to death at close range by a bandit.",
                                                   "* was murdered by a bandit on horseback.",
                                                   "* was run over by a bandit on horseback.",
                                                   "* was crushed by the bandit's horse.",
                                                   "A bandit on horseback ran over *, killing him.",
                                                   "A bandit on horseback killed *.",
                                                   "A bandit on horseback shot * at close range",
                                                   "A bandit on horseback ran over *.",
                                                   "A bandit on horseback murdered *."
                                               };
        private Weapon weapon;
        private Texture2D spriteLeft;
        private Texture2D spriteRight;

        public BanditOnHorse(ActionScene scene, Vector2 position, Weapon weapon) : base(scene, scene.Game.Content.Load<Texture2D>(SPRITE_LEFT), position)
        {
            this.weapon = weapon;
            spriteLeft = Sprite;
            spriteRight = Scene.Game.Content.Load<Texture2D>(SPRITE_RIGHT);
        }

        public Texture2D SpriteLeft
        {
            get
            {
                return spriteLeft;
            }
        }

        public Texture2D SpriteRight
        {
            get
            {
                return spriteRight;
            }
        }

        public Weapon Weapon
        {
            get
            {
                return weapon;
            }
        }

        /// <summary>
        /// The empty override suppresses whatever the base class does on contact with the player.
        /// </summary>
        public override void CollideWithCharacter(PlayerCharacter c)
        {
        }

        public override void Die(DamageType state)
        {
            base.Die(state);

            // FIRE leaves a burnt corpse, LASER only dust, and EXPLOSION blood and four chunks.
            // Any other type leaves blood and an intact corpse. Every branch still falls through
            // to create the horse.
            if (state == DamageType.FIRE)
            {
                // Spray burnt bits.
                SprayBurntBits(BLOOD_AMOUNT);

                // Create the burnt corpse.
                BanditCorpse c = new BanditCorpse(Scene, Vector2.Zero, Game.Random.Next(2) == 1, true);
                c.MoveCenterTo(Bounds.Center);
                Scene.BackgroundObjects.Add(c);
            }
            else if (state == DamageType.LASER)
            {
                // Spray dust.
                SprayDust(BLOOD_AMOUNT);
            }
            else if (state == DamageType.EXPLOSION)
            {
                // Spray blood.
                SprayBlood(BLOOD_AMOUNT);
                ExplodeIntoChunks(EXPLOSION_CHUNKS);
            }
            else
            {
                // Spray blood.
                SprayBlood(BLOOD_AMOUNT);

                // Create a corpse.
                BanditCorpse c = new BanditCorpse(Scene, Vector2.Zero, Game.Random.Next(2) == 1, false);
                c.MoveCenterTo(Bounds.Center);
                Scene.BackgroundObjects.Add(c);
            }

            // Create the horse.
            BanditHorse horse;
            // In a scrolling scene the horse runs right at speed 1 whatever the bandit was doing.
            // Otherwise it keeps 1.5 times the bandit's last velocity, so (-2, 0) becomes (-3, 0).
            if (Scene.ScrollingVelocity.Length() != 0)
            {
                horse = new BanditHorse(Scene, Vector2.Zero, new Vector2(1, 0));
            }
            else
            {
                horse = new BanditHorse(Scene, Vector2.Zero, Velocity * 3 / 2);
            }
            Vector2 position;
            position = new Vector2(Bounds.Center.X - horse.Bounds.Width / 2, Bounds.Max.Y - horse.Bounds.Height);
            // MoveBy acts as an absolute placement only because the horse was built at
            // Vector2.Zero. It puts the horse centred under the bandit with their bottom edges
            // aligned.
            horse.MoveBy(position);
            // The horse joins the enemy list, so scene checks that count enemy characters will
            // include it.
            Scene.EnemyCharacters.Add(horse);
        }

        public bool FlipGunSprite()
        {
            // Exclusive-or: the gun sprite is flipped when the left texture is shown unflipped or
            // the right texture is shown flipped.
            bool spriteLeft = Sprite == this.spriteLeft;
            return spriteLeft && !FlipHorizontally || !spriteLeft && FlipHorizontally;
        }

        /// <summary>
        /// Picks the anchor for the current texture, mirrors it when flipped, and adds the rounded
        /// top-left corner. For example, with width 12, left texture and flipped, (4, 2) becomes
        /// (8, 2). A corner of (10.6, 20.4) rounds to (11, 20), giving (19, 22).
        /// </summary>
        public Vector2 GetGunPosition()
        {
            bool spriteLeft = Sprite == this.spriteLeft;
            Vector2 result = spriteLeft ? GUN_POSITION_LEFT : GUN_POSITION_RIGHT;
            if (FlipHorizontally)
            {
                result = new Vector2(Bounds.Width - result.X, result.Y);
            }
            Vector2 boundsPosition = Bounds.Min;
            // Rounding keeps the gun on whole pixels while the bandit's position is fractional.
            boundsPosition.X = (float)Math.Round(boundsPosition.X);
            boundsPosition.Y = (float)Math.Round(boundsPosition.Y);
            result += boundsPosition;
            return result;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            // Drawn after base.Draw so the gun appears over the rider. The position comes from the
            // weapon view's adjustment of the anchor. The sprite is drawn at scale 1 with the same
            // flip decision.
            Vector2 position = weapon.SideView.AdjustGunPosition(FlipGunSprite(), GetGunPosition());
            spriteBatch.Draw(weapon.SideView.Sprite, position, null, Color.White, 0f, Vector2.Zero, new Vector2(1f, 1f), FlipGunSprite() ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0f);
        }

        public override string GenerateDeathMessage()
        {
            int index = Game.Random.Next(DEATH_MESSAGES.Length);
            return DEATH_MESSAGES[index];
        }
    }
}
