/*
 * Sets up a wagon type with three WagonView sets for normal travel, travel without wheels and
 * rafting, each loaded from content when the object is built. It then fixes the type's weapon,
 * speed, starting health, menu text and rare-event multiplier. The normal and wheelless views
 * share the ox sprite and both offsets, while the raft view uses its own sprite and a swimming ox.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    public class ModernWagonType : WagonType
    {
        public const string SPRITE = "Graphics/modernwagon";
        public const string WHEELLESS_SPRITE = "Graphics/wheellessmodernwagon";
        public const string OX_SPRITE = "Graphics/ox";
        public const string RAFT_SPRITE = "Graphics/modernraft";
        public const string SWIMMING_OX_SPRITE = "Graphics/swimmingox";

        /// <summary>
        /// These are assigned to the views' EmigrantPosition and OxPosition; the raft offsets
        /// repeat the normal ones exactly.
        /// </summary>
        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(16, 0);
        public static readonly Vector2 OX_POSITION = new Vector2(20, 2);
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(16, 0);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(20, 2);

        public const float SPEED = 1.0f;
        /// <summary>
        /// The starting health of 1 is handed to the wagon type as InitialHealth.
        /// </summary>
        public const int INITIAL_HEALTH = 1;

        public const string NAME = "The modern.";
        public const string DESCRIPTION = "Air conditioned.";
        public const string UNLOCKED_BY = "Unlocked by time travel.";

        public ModernWagonType(Game game)
        {
            // Wagon view is the sprite and the positions of the emigrant + oxen
            WagonView view = new WagonView();
            view.Sprite = game.Content.Load<Texture2D>(SPRITE);
            view.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
            view.EmigrantPosition = EMIGRANT_POSITION;
            view.OxPosition = OX_POSITION;
            View = view;
                
                
            // Only the wagon sprite changes for the wheelless view, so both views line up the
            // emigrant and ox identically.
            WagonView wheelless = new WagonView();
            wheelless.Sprite = game.Content.Load<Texture2D>(WHEELLESS_SPRITE);
            wheelless.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
            wheelless.EmigrantPosition = EMIGRANT_POSITION;
            wheelless.OxPosition = OX_POSITION;
            WheellessView = wheelless;

            // Rafting replaces both textures but keeps the same offset values.
            WagonView raftView = new WagonView();
            raftView.Sprite = game.Content.Load<Texture2D>(RAFT_SPRITE);
            raftView.OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE);
            raftView.EmigrantPosition = RAFT_EMIGRANT_POSITION;
            raftView.OxPosition = SWIMMING_OX_POSITION;
            RaftingView = raftView;

            // A single Uzi instance becomes the type's Weapon. On-foot scenes that lose a member
            // give this weapon back to the party.
            Weapon = new Uzi(game, false);
            Speed = SPEED;
            InitialHealth = INITIAL_HEALTH;

            Name = NAME;
            Description = DESCRIPTION;
            UnlockedBy = UNLOCKED_BY;
            // As a multiplier, 1.0 applies no scaling to the rare-event chances it multiplies.
            RareEventMultiplier = 1.0;
        }

    }
}
