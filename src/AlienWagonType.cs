/*
 * Defines one wagon choice by filling the WagonType properties in its constructor. It sets normal,
 * wheelless and raft views, a laser cannon as the mounted weapon, speed, starting health, and the
 * name, description and unlock text. Every sprite is loaded through the game's content manager
 * during construction, so an instance can only be made once content loading works.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class AlienWagonType : WagonType
    {
        public const string SPRITE = "Graphics/alienwagon";
        /// <summary>
        /// Same asset as the normal sprite, so the wagon looks unchanged when it is shown without
        /// wheels.
        /// </summary>
        public const string WHEELLESS_SPRITE = "Graphics/alienwagon";
        public const string OX_SPRITE = "Graphics/ox";
        public const string RAFT_SPRITE = "Graphics/alienraft";
        public const string SWIMMING_OX_SPRITE = "Graphics/swimmingox";
        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(17, 0);
        public static readonly Vector2 OX_POSITION = new Vector2(20, 2);
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(17, 0);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(20, 2);
        public const float SPEED = 1f;
        public const int INITIAL_HEALTH = 2;
        public const string NAME = "The alien.";
        public const string DESCRIPTION = "Unusual.";
        public const string UNLOCKED_BY = "Unlocked by mystery.";

        public AlienWagonType(Game game)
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

            // The raft view swaps in the raft and swimming-ox sprites, while its positions equal
            // the land ones.
            RaftingView = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(RAFT_SPRITE),
                OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE),
                EmigrantPosition = RAFT_EMIGRANT_POSITION,
                OxPosition = SWIMMING_OX_POSITION
            };

            Weapon = new LaserCannon(game, false);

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
