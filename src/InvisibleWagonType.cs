/*
 * Defines one wagon choice by filling the WagonType properties in its constructor. It sets normal,
 * wheelless and raft views, an invisible pistol as the mounted weapon, speed, a starting health of
 * 1, and display text. Every sprite is loaded through the game's content manager during
 * construction, so an instance can only be made once content loading works.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class InvisibleWagonType : WagonType
    {
        public const string SPRITE = "Graphics/invisiblewagon";
        /// <summary>
        /// Same asset as the normal sprite, so the wheelless view looks no different.
        /// </summary>
        public const string WHEELLESS_SPRITE = "Graphics/invisiblewagon";
        public const string OX_SPRITE = "Graphics/ox";
        public const string RAFT_SPRITE = "Graphics/invisibleraft";
        public const string SWIMMING_OX_SPRITE = "Graphics/swimmingox";
        /// <summary>
        /// The emigrant sits at the sprite origin (0,0), and the ox is offset by (3,4) from the
        /// same origin.
        /// </summary>
        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(0, 0);
        public static readonly Vector2 OX_POSITION = new Vector2(3, 4);
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(0, 0);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(3, 4);
        public const float SPEED = 1f;
        /// <summary>
        /// One health, lower than the two given to the alien and fast wagons.
        /// </summary>
        public const int INITIAL_HEALTH = 1;
        public const string NAME = "The invisible.";
        public const string DESCRIPTION = "Hard to see.";
        public const string UNLOCKED_BY = "Unlocked by self discovery.";

        public InvisibleWagonType(Game game)
        {
            View = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(SPRITE),
                OxSprite = game.Content.Load<Texture2D>(OX_SPRITE),
                EmigrantPosition = EMIGRANT_POSITION,
                OxPosition = OX_POSITION
            };

            WheellessView = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(WHEELLESS_SPRITE),
                OxSprite = game.Content.Load<Texture2D>(OX_SPRITE),
                EmigrantPosition = EMIGRANT_POSITION,
                OxPosition = OX_POSITION
            };

            RaftingView = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(RAFT_SPRITE),
                OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE),
                EmigrantPosition = RAFT_EMIGRANT_POSITION,
                OxPosition = SWIMMING_OX_POSITION
            };

            Weapon = new InvisiblePistol(game);

            Speed = SPEED;

            InitialHealth = INITIAL_HEALTH;

            Name = NAME;
            Description = DESCRIPTION;
            UnlockedBy = UNLOCKED_BY;
            // A multiplier of 1 leaves rare events, such as the time portal after a fall, at their
            // base chance.
            RareEventMultiplier = 1f;
        }
    }
}
