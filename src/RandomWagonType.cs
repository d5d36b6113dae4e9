/*
 * Defines a wagon type whose looks and weapon are re-picked constantly. The constructor loads
 * every texture named in the three sprite arrays and builds a list of eleven weapons. It then sets
 * up three WagonViews, for normal, wheelless and raft travel, each with a randomly chosen texture
 * and fixed emigrant and ox positions. Each Update call runs the base update, then draws a fresh
 * sprite for all three views and a fresh weapon. Speed, health, name and texts are fixed
 * constants, and RareEventMultiplier is set to 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// A wagon type that is completely random
    /// </summary>
    public class RandomWagonType : WagonType
    {
        /// <summary>
        /// Ten textures for the normal view. All are loaded in the constructor, so Update only
        /// indexes into the loaded list.
        /// </summary>
        public static readonly string[] SPRITES = {
                                                  "Graphics/randomwagona",
                                                  "Graphics/randomwagonb",
                                                  "Graphics/randomwagonc",
                                                  "Graphics/randomwagond",
                                                  "Graphics/randomwagone",
                                                  "Graphics/randomwagonf",
                                                  "Graphics/randomwagong",
                                                  "Graphics/randomwagonh",
                                                  "Graphics/randomwagoni",
                                                  "Graphics/randomwagonj",
                                              };

        public const string OX_SPRITE = "Graphics/ox";

        /// <summary>
        /// Ten wheelless textures for WheellessView. They are picked independently of the normal
        /// sprite, so the two views need not match.
        /// </summary>
        public static readonly string[] WHEELLESS_SPRITES = {
                                                  "Graphics/wheellessrandomwagona",
                                                  "Graphics/wheellessrandomwagonb",
                                                  "Graphics/wheellessrandomwagonc",
                                                  "Graphics/wheellessrandomwagond",
                                                  "Graphics/wheellessrandomwagone",
                                                  "Graphics/wheellessrandomwagonf",
                                                  "Graphics/wheellessrandomwagong",
                                                  "Graphics/wheellessrandomwagonh",
                                                  "Graphics/wheellessrandomwagoni",
                                                  "Graphics/wheellessrandomwagonj",
                                              };

        /// <summary>
        /// Raft textures for RaftingView, also picked independently on each re-roll.
        /// </summary>
        public static readonly string[] RAFT_SPRITES = {
                                                  "Graphics/randomrafta",
                                                  "Graphics/randomraftb",
                                                  "Graphics/randomraftc",
                                                  "Graphics/randomraftd",
                                                  "Graphics/randomrafte",
                                                  "Graphics/randomraftf",
                                                  "Graphics/randomraftg",
                                                  "Graphics/randomrafth",
                                                  "Graphics/randomrafti",
                                                  "Graphics/randomraftj",
                                              };

        public const string SWIMMING_OX_SPRITE = "Graphics/swimmingox";

        public const float SPEED = 1f;
        public const int INITIAL_HEALTH = 4;
        public const string NAME = "The random.";
        public const string DESCRIPTION = "Confusing.";
        public const string UNLOCKED_BY = "Unlocked by lasting 50 days in shuffle.";

        public static readonly Vector2 EMIGRANT_POSITION = new Vector2(17, 3);
        public static readonly Vector2 OX_POSITION = new Vector2(20, 6);

        /// <summary>
        /// Same values as the wagon positions, but set separately on RaftingView.
        /// </summary>
        public static readonly Vector2 RAFT_EMIGRANT_POSITION = new Vector2(17, 3);
        public static readonly Vector2 SWIMMING_OX_POSITION = new Vector2(20, 6);

        public const int DAYS_CUTOFF = 50;

        /// <summary>
        /// Loaded textures, indexed at random both at construction and in Update. The name arrays
        /// are not read again after loading.
        /// </summary>
        private List<Texture2D> sprites;
        private List<Texture2D> wheellessSprites;
        private List<Texture2D> raftSprites;
        /// <summary>
        /// Weapon instances created once and reused. Update switches the active Weapon between them
        /// and never creates new ones.
        /// </summary>
        private List<Weapon> weapons;

        /// <summary>
        /// Kept so Update can reach game.Random after construction.
        /// </summary>
        private Game game;

        public RandomWagonType(Game game)
        {
            this.game = game;
            sprites = new List<Texture2D>();

            foreach (string spriteName in SPRITES)
            {
                sprites.Add(game.Content.Load<Texture2D>(spriteName));
            }

            wheellessSprites = new List<Texture2D>();

            foreach (string spriteName in WHEELLESS_SPRITES)
            {
                wheellessSprites.Add(game.Content.Load<Texture2D>(spriteName));
            }

            raftSprites = new List<Texture2D>();

            foreach (string spriteName in RAFT_SPRITES)
            {
                raftSprites.Add(game.Content.Load<Texture2D>(spriteName));
            }

            // Eleven weapons. Update picks among all of them with Next(weapons.Count), so an entry
            // added here joins the rotation with no other change.
            weapons = new List<Weapon>();
            weapons.Add(new Pistol(game));
            weapons.Add(new Falcon(game, false));
            weapons.Add(new InvisiblePistol(game));
            weapons.Add(new LaserCannon(game, false));
            weapons.Add(new MagicWand(game, false));
            weapons.Add(new NinjaStars(game, false));
            weapons.Add(new Revolver(game, false));
            weapons.Add(new Sword(game, false));
            weapons.Add(new Uzi(game, false));
            weapons.Add(new DinoEggs(game, false));
            weapons.Add(new GlitchPistol(game, false));

            // Each view's sprite is a random index below its list's count. The ox sprite is loaded
            // by name for both land views.
            View = new WagonView()
                       {
                           Sprite = sprites[game.Random.Next(sprites.Count)],
                           OxSprite = game.Content.Load<Texture2D>(OX_SPRITE),
                           EmigrantPosition = EMIGRANT_POSITION,
                           OxPosition = OX_POSITION
                       };

            WheellessView = new WagonView()
            {
                Sprite = wheellessSprites[game.Random.Next(wheellessSprites.Count)],
                OxSprite = game.Content.Load<Texture2D>(OX_SPRITE),
                EmigrantPosition = EMIGRANT_POSITION,
                OxPosition = OX_POSITION
            };

            // RaftingView uses the swimming ox and the raft positions instead.
            RaftingView = new WagonView()
            {
                Sprite = raftSprites[game.Random.Next(raftSprites.Count)],
                OxSprite = game.Content.Load<Texture2D>(SWIMMING_OX_SPRITE),
                EmigrantPosition = RAFT_EMIGRANT_POSITION,
                OxPosition = SWIMMING_OX_POSITION
            };

            // The starting weapon is random too, and each Update call replaces it again.
            Weapon = weapons[game.Random.Next(weapons.Count)];
            Speed = SPEED;
            InitialHealth = INITIAL_HEALTH;
            Name = NAME;
            Description = DESCRIPTION;
            UnlockedBy = UNLOCKED_BY;

            // A multiplier of 1 leaves rare-event chances unscaled; for example, the pyramid
            // chance in OnFootDesertTransitionScene stays at its 0.15 base.
            RareEventMultiplier = 1;
        }

        public override void Update(ControlState state)
        {
            // base.Update runs before the re-roll, so it sees the picks from the previous call.
            base.Update(state);

            // Only Sprite is replaced; OxSprite and the positions set in the constructor stay as
            // they were.
            View.Sprite = sprites[game.Random.Next(sprites.Count)];
            WheellessView.Sprite = wheellessSprites[game.Random.Next(wheellessSprites.Count)];
            RaftingView.Sprite = raftSprites[game.Random.Next(raftSprites.Count)];
            Weapon = weapons[game.Random.Next(weapons.Count)];
        }
    }
}
