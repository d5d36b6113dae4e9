/*
 * Sets up a wagon type by filling three WagonView sets: the normal wagon, a wheelless version with
 * the same draught-animal sprite and offsets, and a raft with a swimming animal. It then sets the
 * weapon, speed, starting health, menu text and a rare-event multiplier. Every texture is loaded
 * through the game's content manager while the object is being built.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class FantasyWagonType : WagonType
    {
        public const string SPRITE = "Graphics/fantasywagon";
        public const string WHEELLESS_SPRITE = "Graphics/wheellessfantasywagon";
        public const string OX_SPRITE = "Graphics/wagonunicorn";
        public const string RAFT_SPRITE = "Graphics/fantasyraft";
        public const string SWIMMING_OX_SPRITE = "Graphics/swimmingunicorn";

        /// <summary>
        /// These become each view's EmigrantPosition and OxPosition; the raft pair holds the same
        /// numbers as the normal pair.
        /// </summary>
        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(17, 3);
        public static readonly Vector2 OX_POSITION = new Vector2(20, 5);
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(17, 3);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(20, 5);

        public const float SPEED = 1.0f;
        public const int INITIAL_HEALTH = 4;

        public const string NAME = "The fantasy.";
        public const string DESCRIPTION = "Magical.";
        public const string UNLOCKED_BY = "Unlocked by magic.";

        public FantasyWagonType(Game game)
        {
            // Wagon view is the sprite and the positions of the emigrant + oxen
            WagonView view = new WagonView();
            view.Sprite = game.Content.Load<Texture2D>(SPRITE);
            view.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
            view.EmigrantPosition = EMIGRANT_POSITION;
            view.OxPosition = OX_POSITION;
            View = view;
                
            // The wheelless view differs from the normal view only in its wagon sprite; the animal
            // sprite and both offsets are reused.
            WagonView wheelless = new WagonView();
            wheelless.Sprite = game.Content.Load<Texture2D>(WHEELLESS_SPRITE);
            wheelless.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
            wheelless.EmigrantPosition = EMIGRANT_POSITION;
            wheelless.OxPosition = OX_POSITION;
            WheellessView = wheelless;

            // The raft view swaps both sprites, using a raft in place of the wagon and a swimming
            // animal in place of the walking one.
            WagonView raftView = new WagonView();
            raftView.Sprite = game.Content.Load<Texture2D>(RAFT_SPRITE);
            raftView.OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE);
            raftView.EmigrantPosition = RAFT_EMIGRANT_POSITION;
            raftView.OxPosition = SWIMMING_OX_POSITION;
            RaftingView = raftView;

            // The wand is made once here and stored as the type's Weapon. The on-foot scenes copy
            // this object back to the party when a member is lost.
            Weapon = new MagicWand(game, false);
            Speed = SPEED;
            InitialHealth = INITIAL_HEALTH;

            Name = NAME;
            Description = DESCRIPTION;
            UnlockedBy = UNLOCKED_BY;
            // Used as a multiplier, 1.0 leaves whatever rare-event chance it is applied to
            // unscaled.
            RareEventMultiplier = 1.0;
        }

    }
}
