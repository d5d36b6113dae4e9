/*
 * Defines the golden wagon choice. It loads the sprites for the three ways a wagon is drawn
 * (normal, without wheels and rafting) and sets its weapon, speed, health, text and rare event
 * multiplier. Everything is assigned in the constructor, which needs the game's content manager to
 * load the textures.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class GoldenWagonType : WagonType
    {
        public const string SPRITE = "Graphics/goldenwagon";
        public const string WHEELLESS_SPRITE = "Graphics/wheellessgoldenwagon";
        public const string OX_SPRITE = "Graphics/goldenox";
        public const string RAFT_SPRITE = "Graphics/goldenraft";
        public const string SWIMMING_OX_SPRITE = "Graphics/swimminggoldenox";
        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(17, 3);
        public static readonly Vector2 OX_POSITION = new Vector2(20, 6);
        public const float SPEED = 1;
        public const int INITIAL_HEALTH = 4;
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(17, 3);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(20, 6);
        public const string NAME = "The golden.";
        public const string DESCRIPTION = "Increases the odds of rare events.";
        public const string UNLOCKED_BY = "Unlocked by getting all the gold stars.";

        public GoldenWagonType(Game game)
        {
            // The normal and wheelless views share the same ox sprite and positions, and differ
            // only in the wagon body sprite.
            View = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(SPRITE),
                OxSprite = game.Content.Load<Texture2D>(OX_SPRITE),
                EmigrantPosition = EMIGRANT_POSITION,
                OxPosition = OX_POSITION,
            };

            WheellessView = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(WHEELLESS_SPRITE),
                OxSprite = game.Content.Load<Texture2D>(OX_SPRITE),
                EmigrantPosition = EMIGRANT_POSITION,
                OxPosition = OX_POSITION,
            };

            // The raft view swaps in the raft and swimming ox sprites, although its position
            // constants hold the same values as the road views.
            RaftingView = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(RAFT_SPRITE),
                OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE),
                EmigrantPosition = RAFT_EMIGRANT_POSITION,
                OxPosition = SWIMMING_OX_POSITION
            };

            // Starts with a pistol, which the on-foot scenes restore as the party weapon after a
            // member is lost.
            Weapon = new Pistol(game);
            Speed = SPEED;
            InitialHealth = INITIAL_HEALTH;
            Name = NAME;
            Description = DESCRIPTION;
            UnlockedBy = UNLOCKED_BY;
            // The multiplier is 2, matching the description text shown for this wagon.
            RareEventMultiplier = 2;
        }
    }
}
