/*
 * Short-lived particles burst from a point with a random velocity and halve it every update, so
 * they coast to a stop. When a band sits above the play area, they are never allowed above its top
 * edge. FordingBoulderDebris is a gray variant that also sinks one unit per update.
 */
using Microsoft.Xna.Framework;

namespace WagonAdventure {
    public class ParticleSpray : TemporaryObject {
        /* PARTICLE SPRAY:
         * From its initial position, this object flies a bit, and then
         * stops. */

        public const int INITIAL_SPEED = 3;
        public const float SLOW_DOWN_FACTOR = .5f;

        Vector2 velocity;

        public ParticleSpray(ActionScene scene, Vector2 position, Color color)
        : base (scene, scene.Game.SingleWhitePixel, position, BackgroundObjectLayer.BACK) {
            Tint = color;
            // Because the velocity halves each update, the total travel approaches twice the first
            // step. A start of (3, 0) moves 3, then 1.5, then 0.75, and so on, settling near 6.
            velocity = INITIAL_SPEED * scene.Game.Random.GaussianRandomVector2();
            ScrollWithScene = true;
        }

        public ParticleSpray(ActionScene scene, Vector2 position)
        : this(scene, position, Color.Red) { }

        public override void Update(ControlState state) {
            base.Update(state);
            MoveBy(velocity);
            velocity.X *= SLOW_DOWN_FACTOR;
            velocity.Y *= SLOW_DOWN_FACTOR;
            // This clamp applies only when the play area starts below the display top. The
            // particle is then pushed down until its top sits on that edge.
            if (Bounds.Min.Y < Scene.PlayArea.Min.Y && Scene.PlayArea.Min.Y > Game.DisplayArea.Min.Y) {
                MoveBy(new Vector2(0, Scene.PlayArea.Min.Y - Bounds.Min.Y));
            }
        }
    }

    public class FordingBoulderDebris : ParticleSpray {
        public FordingBoulderDebris (ActionScene scene, Vector2 position)
        : base(scene, position, Color.Gray) { }

        public override void Update(ControlState state) {
            // The velocity decays toward zero, so this constant one-unit drop is what keeps the
            // debris moving once the burst has faded.
            MoveBy(new Vector2(0, 1));
            base.Update(state);
        }
    }
}
