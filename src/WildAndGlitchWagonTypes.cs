/*
 * Defines two wagon types that differ only in assets, emigrant and ox offsets, text and starting
 * weapon. Each constructor builds three WagonView objects for the normal, wheelless and rafting
 * looks and fills in their sprites and offsets. It stores them in View, WheellessView and
 * RaftingView, then sets the weapon, speed, health, texts and rare event multiplier.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace WagonAdventure {
    public class WildWagonType : WagonType {
        public const string SPRITE           = "Graphics/wildwagon";
        public const string WHEELLESS_SPRITE = "Graphics/wheellesswildwagon";
        public const string OX_SPRITE        = "Graphics/wagonbuffalo";
        public const string RAFT_SPRITE      = "Graphics/wildraft";
        public const string SWIMMING_OX_SPRITE = "Graphics/swimmingbuffalo";
        public const float SPEED = 1f;
        public const int INITIAL_HEALTH = 4;
        public const string NAME = "The wild.";
        public const string DESCRIPTION = "Primative.";
        public const string UNLOCKED_BY = "Unlocked by being one with nature.";

        /// <summary>
        /// Offsets for the emigrant and ox drawn on the wagon sprite; the raft uses the same
        /// values, so both sit at the same spot whether rolling or rafting.
        /// </summary>
        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(17f, 2f);
        public static readonly Vector2 OX_POSITION = new Vector2(19f, 6f);
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(17f, 2f);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(19f, 6f);
        
        public WildWagonType(Game game) {
            WagonView v = new WagonView();
            v.Sprite = game.Content.Load<Texture2D>(SPRITE);
            v.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
            v.EmigrantPosition = EMIGRANT_POSITION;
            v.OxPosition = OX_POSITION;
            View = v;
            // The wheelless view reuses the land ox sprite and offsets, so only the wagon sprite
            // changes. ContentManager caches assets by name, so loading OX_SPRITE again returns
            // the texture already loaded.
            WagonView wheellessView = new WagonView();
            wheellessView.Sprite = game.Content.Load<Texture2D>(WHEELLESS_SPRITE);
            wheellessView.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
            wheellessView.EmigrantPosition = EMIGRANT_POSITION;
            wheellessView.OxPosition = OX_POSITION;
            WheellessView = wheellessView;
            // Rafting swaps in the raft and swimming ox sprites.
            WagonView raftingView = new WagonView();
            raftingView.Sprite = game.Content.Load<Texture2D>(RAFT_SPRITE);
            raftingView.OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE);
            raftingView.EmigrantPosition = RAFT_EMIGRANT_POSITION;
            raftingView.OxPosition = SWIMMING_OX_POSITION;
            RaftingView = raftingView;
            // Passing false for finiteAmmo gives the Falcon INFINITE_AMMO instead of FINITE_AMMO.
            Weapon = new Falcon(game, false);
            Speed = SPEED;
            InitialHealth = INITIAL_HEALTH;
            Name = NAME;
            Description = DESCRIPTION;
            UnlockedBy = UNLOCKED_BY;
            RareEventMultiplier = 1;
        }
    }
    public class GlitchWagonType : WagonType {
        public const string SPRITE = "Graphics/glitchwagon";
        public const string WHEELLESS_SPRITE = "Graphics/wheellessglitchwagon";
        public const string OX_SPRITE = "Graphics/ox";
        public const string RAFT_SPRITE = "Graphics/glitchraft";
        public const string SWIMMING_OX_SPRITE = "Graphics/swimmingox";
        public const float SPEED = 1f;
        public const int INITIAL_HEALTH = 4;
        public const string NAME = "The glitch.";
        public const string DESCRIPTION = "04)$?4DSYJG8]'W0`72";
        public const string UNLOCKED_BY = "Unlocked by breaking the game.";

        /// <summary>
        /// Compared with the wild wagon, the emigrant sits one unit higher and the ox one unit
        /// further right.
        /// </summary>
        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(17f, 1f);
        public static readonly Vector2 OX_POSITION = new Vector2(20f, 6f);
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(17f, 1f);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(20f, 6f);

        /// <summary>
        /// Builds the same three views as WildWagonType in the same order; only asset names,
        /// offsets and the starting weapon differ.
        /// </summary>
        public GlitchWagonType(Game game) {
            WagonView v = new WagonView();
            v.Sprite = game.Content.Load<Texture2D>(SPRITE);
            v.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
            v.EmigrantPosition = EMIGRANT_POSITION;
            v.OxPosition = OX_POSITION;
            View = v;
            WagonView wheellessView = new WagonView();
            wheellessView.Sprite = game.Content.Load<Texture2D>(WHEELLESS_SPRITE);
            wheellessView.OxSprite = game.Content.Load<Texture2D>(OX_SPRITE);
            wheellessView.EmigrantPosition = EMIGRANT_POSITION;
            wheellessView.OxPosition = OX_POSITION;
            WheellessView = wheellessView;
            WagonView raftingView = new WagonView();
            raftingView.Sprite = game.Content.Load<Texture2D>(RAFT_SPRITE);
            raftingView.OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE);
            raftingView.EmigrantPosition = RAFT_EMIGRANT_POSITION;
            raftingView.OxPosition = SWIMMING_OX_POSITION;
            RaftingView = raftingView;
            // GlitchPistol gets the same false second argument that the Falcon gets in the wild
            // wagon.
            Weapon = new GlitchPistol(game, false);
            Speed = SPEED;
            InitialHealth = INITIAL_HEALTH;
            Name = NAME;
            Description = DESCRIPTION;
            UnlockedBy = UNLOCKED_BY;
            RareEventMultiplier = 1;
        }
    }
}
