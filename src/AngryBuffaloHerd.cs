using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace WagonAdventure {
    /// <summary>
    /// Spawns waves of angry buffalo.
    /// </summary>
    public class AngryBuffaloHerd : ActionSceneComponent {
        #region Constants
        /// <summary>
        /// Set the numWaves to this value for infinite waves.
        /// </summary>
        public const int INFINITE = -1;

        /// <summary>
        /// Default number of waves.
        /// </summary>
        public const int NUM_WAVES = 7;

        /// <summary>
        /// The probability the buffalo appears.
        /// </summary>
        public const double BUFFALO_P = .025;

        /// <summary>
        /// The number of buffalo per wave.
        /// </summary>
        public const int BUFFALO_PER_WAVE = 4;

        /// <summary>
        /// The number of giant buffalo per wave.
        /// </summary>
        public const int GIANT_BUFFALO_PER_WAVE = 3;

        /// <summary>
        /// Space between buffalo.
        /// </summary>
        public const float SPACING = 2;

        /// <summary>
        /// Space between buffalo (giant).
        /// </summary>
        public const float GIANT_SPACING = 1.25f;
        #endregion

        #region Fields
        /// <summary>
        /// Number of wavesLeft. Set to -1 for infinity.
        /// </summary>
        private int wavesLeft;

        /// <summary>
        /// Probability of a wave occurring.
        /// </summary>
        private double buffaloP;

        /// <summary>
        /// True if want giant buffalo.
        /// </summary>
        private bool giant;
        #endregion

        #region Constructors
        /// <summary>
        /// Spawn a bunch of buffalo.
        /// </summary>
        public AngryBuffaloHerd(ActionScene scene, int waves, double buffaloP,
            bool giant)
            : base(scene) {
            wavesLeft = waves;
            this.buffaloP = buffaloP;
            this.giant = giant;
        }

        /// <summary>
        /// Spawn a bunch of buffalo.
        /// </summary>
        public AngryBuffaloHerd(ActionScene scene, int waves, double buffaloP)
            : this(scene, waves, buffaloP, false) {
        }

        /// <summary>
        /// Use default BUFFALO_P and NUM_WAVES.
        /// </summary>
        public AngryBuffaloHerd(ActionScene scene)
            : this(scene, NUM_WAVES, BUFFALO_P) {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Waves left. If INFINITE, returns -1.
        /// </summary>
        public int WavesLeft {
            get {
                return wavesLeft;
            }
        }

        /// <summary>
        /// Probability of a wave occurring.
        /// </summary>
        public double BuffaloP {
            get {
                return buffaloP;
            }
            set {
                buffaloP = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Update herds.
        /// </summary>
        /// <param name="state">Not used here.</param>
        public override void Update(ControlState state) {
            // A new wave waits until every normal and giant buffalo is gone.
            if (Scene.EnemyCharacters.Count(ec => ec is AngryBuffalo) == 0 &&
                Scene.EnemyCharacters.Count(ec => ec is GiantAngryBuffalo) == 0) {
                if (wavesLeft > 0 || wavesLeft == INFINITE) {
                    if (Game.Random.NextDouble() < buffaloP) {
                        // In a scrolling scene the herd always comes from the right at -1.5. In a
                        // still scene it picks a side at 2 pixels per tick.
                        float speed = -1.5f;
                        if (Scene.ScrollingVelocity.Length() == 0) {
                            speed = Game.Random.Next(2) == 1 ?
                                2f : -2f;
                        }
                        // The first buffalo is made before placing, because its height decides the
                        // spacing.
                        EnemyCharacter buffalo = null;
                        if (!giant) {
                            buffalo = new AngryBuffalo(Scene,
                                Vector2.Zero, speed);
                        } else {
                            buffalo = new GiantAngryBuffalo(Scene,
                                Vector2.Zero, speed);
                        }
                        float displacement =  Scene.PlayArea.Max.Y -
                            Scene.PlayArea.Min.Y;
                        int maxBuffalo = giant ? GIANT_BUFFALO_PER_WAVE :
                            BUFFALO_PER_WAVE;
                        float spacing = giant ? GIANT_SPACING : SPACING;
                        // The column spans the first buffalo's height plus
                        // (count-1)·spacing·height. For example, 4 buffalo of height 20 with
                        // spacing 2 give 3·40+20 = 140, so y is chosen from PlayArea.Min.Y up to
                        // Max.Y−140.
                        displacement -= (maxBuffalo * spacing *
                            buffalo.Bounds.Height) - ((spacing - 1) *
                            buffalo.Bounds.Height);
                        float y = (float)(Game.Random.NextDouble() *
                            displacement + Scene.PlayArea.Min.Y);
                        // A negative speed starts the herd just past the right edge. Otherwise it
                        // starts one buffalo width left of the left edge.
                        float x = speed < 0 ? Scene.PlayArea.Max.X :
                            Scene.PlayArea.Min.X - buffalo.Bounds.Width;
                        buffalo.MoveTo(new Vector2(x, y));
                        Scene.EnemyCharacters.Add(buffalo);
                        y = y + (spacing * buffalo.Bounds.Height);
                        // The rest of the wave stands in a column below the first, each one
                        // spacing·height lower.
                        for (int i = 1; i < maxBuffalo; i++) {
                            if (!giant) {
                                buffalo = new AngryBuffalo(Scene,
                                    Vector2.Zero, speed);
                            } else {
                                buffalo = new GiantAngryBuffalo(Scene,
                                    Vector2.Zero, speed);
                            }
                            buffalo.MoveTo(new Vector2(x, y));
                            Scene.EnemyCharacters.Add(buffalo);
                            y += spacing * buffalo.Bounds.Height;
                        }
                        // The count only drops when a wave actually spawns. INFINITE is never
                        // counted down.
                        if (wavesLeft != INFINITE) {
                            wavesLeft--;
                        }
                    }
                }
            }
            // The base update is called after spawning.
            base.Update(state);
        }
        #endregion
    }
}
