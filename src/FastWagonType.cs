/*
 * Defines one wagon choice by filling the WagonType properties in its constructor. It sets normal,
 * wheelless and raft views, a pistol as the mounted weapon, a speed of 1.5, starting health, and
 * display text. Every sprite is loaded through the game's content manager during construction, so
 * an instance can only be made once content loading works.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class FastWagonType : WagonType
    {
        public const string SPRITE = "Graphics/fastwagon";
        /// <summary>
        /// Same asset as the normal sprite, so losing the wheels does not change how this wagon
        /// looks.
        /// </summary>
        public const string WHEELLESS_SPRITE = "Graphics/fastwagon";
        public const string OX_SPRITE = "Graphics/ox";
        public const string RAFT_SPRITE = "Graphics/fastraft";
        public const string SWIMMING_OX_SPRITE = "Graphics/swimmingox";
        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(22, 2);
        public static readonly Vector2 OX_POSITION = new Vector2(27, 4);
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(22, 2);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(27, 4);
        public const float SPEED = 1.5f;
        public const int INITIAL_HEALTH = 2;
        public const string NAME = "The fast.";
        public const string DESCRIPTION = "Moves quickly.";
        public const string UNLOCKED_BY = "Unlocked by jumping very high.";

        public FastWagonType(Game game)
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

            Weapon = new Pistol(game);

            Speed = SPEED;

            InitialHealth = INITIAL_HEALTH;

            Name = NAME;
            Description = DESCRIPTION;
            UnlockedBy = UNLOCKED_BY;
            // A multiplier of 1 leaves rare events, such as the time portal after a fall, at their
            // base chance.
            RareEventMultiplier = 1;
        }
    }
}
