/*
 * Sets up the fancy wagon type. It loads three WagonView sets through the game's content manager:
 * normal, wheelless and rafting. It also sets a Revolver as the weapon, plus fixed speed, health
 * and text. Every value is fixed in the constructor, and the positions are plain offsets handed to
 * each view.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class FancyWagonType : WagonType
    {
        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(17, 1);
        public static readonly Vector2 OX_POSITION = new Vector2(19,6);
        /// <summary>
        /// Equal to EMIGRANT_POSITION, so emigrants sit at the same offset on the raft as on the
        /// wagon.
        /// </summary>
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(17, 1);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(19,6);
        public const string SPRITE = "Graphics/fancywagon";
        public const string WHEELLESS_SPRITE = "Graphics/wheellessfancywagon";
        /// <summary>
        /// The draft animal is drawn with this horse sprite in both the normal and the wheelless
        /// view.
        /// </summary>
        public const string OX_SPRITE = "Graphics/horse";
        public const string RAFT_SPRITE = "Graphics/fancyraft";
        public const string SWIMMING_OX_SPRITE = "Graphics/swimminghorse";
        public const float SPEED = 1;
        public const int INITIAL_HEALTH = 4;
        public const string NAME = "The fancy.";
        public const string DESCRIPTION = "Western style.";
        public const string UNLOCKED_BY = "Unlocked by beating the game.";
        public FancyWagonType(Game game) 
        {
            View = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(SPRITE),
                OxSprite = game.Content.Load<Texture2D>(OX_SPRITE),
                EmigrantPosition = EMIGRANT_POSITION,
                OxPosition = OX_POSITION
            };

            // Differs from View only in its wagon sprite; the ox sprite and both positions are
            // shared with it.
            WheellessView = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(FancyWagonType.WHEELLESS_SPRITE),
                OxSprite = game.Content.Load<Texture2D>(FancyWagonType.OX_SPRITE),
                EmigrantPosition = FancyWagonType.EMIGRANT_POSITION,
                OxPosition = FancyWagonType.OX_POSITION
            };

            // Only the sprites change here; both raft positions equal the land ones, so nothing
            // shifts when the wagon takes to water.
            RaftingView = new WagonView()
            {
                Sprite = game.Content.Load<Texture2D>(FancyWagonType.RAFT_SPRITE),
                OxSprite = game.Content.Load<Texture2D>(FancyWagonType.SWIMMING_OX_SPRITE),
                EmigrantPosition = FancyWagonType.RAFT_EMIGRANT_POSITION,
                OxPosition = FancyWagonType.SWIMMING_OX_POSITION
            };

            Weapon = new Revolver(game,false);
            Speed = SPEED;
            InitialHealth = INITIAL_HEALTH;
            Name = NAME;
            Description = DESCRIPTION;
            UnlockedBy = UNLOCKED_BY;
            RareEventMultiplier = 1;
        }
    }
}
