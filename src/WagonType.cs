/*
 * Holds the settings of one wagon choice as plain get/set properties. These cover three views, the
 * mounted weapon, speed, starting health, display text and a rare-event multiplier. Subclasses
 * fill them in their constructors. GetList builds fresh instances of fourteen wagon types in a
 * fixed order on every call, which reruns their constructors; the ones shown here load their
 * content each time.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace WagonAdventure
{
    public class WagonType
    {
        private WagonView view;
        private WagonView raftingView;
        private WagonView wheellessView;
        private Weapon weapon;
        private float speed;
        private int initialHealth;
        private string name;
        private string description;
        private string unlockedBy;
        /// <summary>
        /// Scales rare-event chances; the fall transition multiplies its 0.15 time-portal chance by
        /// this value.
        /// </summary>
        private double rareEventMultiplier;

        public WagonView View
        {
            get { return view; }
            set { view = value; }
        }

        public WagonView RaftingView
        {
            get { return raftingView; }
            set { raftingView = value; }
        }

        public WagonView WheellessView
        {
            get { return wheellessView; }
            set { wheellessView = value; }
        }

        public Weapon Weapon
        {
            get { return weapon; }
            set { weapon = value; }
        }

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public int InitialHealth
        {
            get { return initialHealth; }
            set { initialHealth = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string UnlockedBy
        {
            get { return unlockedBy; }
            set { unlockedBy = value; }
        }

        public double RareEventMultiplier
        {
            get { return rareEventMultiplier; }
            set { rareEventMultiplier = value; }
        }

        /// <summary>
        /// The base implementation does nothing, so only subclasses that override it change
        /// anything per update.
        /// </summary>
        public virtual void Update(ControlState state)
        {
            // By default wagons don't update.
        }

        /// <summary>
        /// Returns a new list with new instances on each call, with the order fixed as written.
        /// </summary>
        public static List<WagonType> GetList(Game game)
        {
            return new List<WagonType>() {
                new StandardWagonType(game),
                new FantasyWagonType(game),
                new InvisibleWagonType(game),
                new FastWagonType(game),
                new GlitchWagonType(game),
                new WildWagonType(game),
                new AlienWagonType(game),
                new AncientWagonType(game),
                new EasternWagonType(game),
                new ModernWagonType(game),
                new FancyWagonType(game),
                new SurvivalistWagonType(game),
                new GoldenWagonType(game),
                new RandomWagonType(game)
            };
        }
    }
}
