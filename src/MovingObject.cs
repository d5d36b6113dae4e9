using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WagonAdventure
{
    /// <summary>
    /// Base for actors that drift by a fixed per-frame velocity and can be pushed back inside the
    /// scene's play area.
    /// </summary>
    public class MovingObject : ActionSceneObject
    {

         /// <summary>
        /// 2d vector that references the amount of the x and y displacement.
        /// </summary>
        private Vector2 velocity;
        public MovingObject(ActionScene scene, Texture2D sprite, Vector2 position) : base(scene, sprite, position)
        {
        }

        public MovingObject(ActionScene scene, Texture2D sprite) : this(scene, sprite, Vector2.Zero)
        {
        }

        public Vector2 Velocity
        {
            get
            {
                return velocity;
            }
            set
            {
                velocity = value;
            }
        }

        /// <summary>
        /// Handles the game object if the objects is at the top and bottom edge.
        /// </summary>
        public void BounceY()
        {
            // Flip only when still heading outward, so an actor already moving back in is not sent
            // out again; the shift then snaps it flush with the edge.
            if (Bounds.Min.Y < Scene.PlayArea.Min.Y)
            {
                if (Velocity.Y < 0)
                {
                    Velocity = new Vector2(Velocity.X, -Velocity.Y);
                }
                // Moves the actor down by exactly the overshoot, e.g. top at -3 with the play area
                // starting at 0 moves it by 3.
                MoveBy(new Vector2(0, Scene.PlayArea.Min.Y - Bounds.Min.Y));
            }
            else if (Bounds.Max.Y > Scene.PlayArea.Max.Y)
            {
                if (Velocity.Y > 0)
                {
                    Velocity = new Vector2(Velocity.X, -Velocity.Y);
                }
                MoveBy(new Vector2(0, Scene.PlayArea.Max.Y - Bounds.Max.Y));
            }
        }
        /// <summary>
        /// Handles the game object if the objects is at the left and right edge.
        /// </summary>
        public void BounceX()
        {
            // Same rule as BounceY for the sides: reverse only outward motion, then clamp the
            // bounds to the edge.
            if (Bounds.Min.X < Scene.PlayArea.Min.X)
            {
                if (Velocity.X < 0)
                {
                    Velocity = new Vector2(-Velocity.X, Velocity.Y);
                }
                MoveBy(new Vector2(Scene.PlayArea.Min.X - Bounds.Min.X, 0));
            }
            else if (Bounds.Max.X > Scene.PlayArea.Max.X)
            {
                if (Velocity.X > 0)
                {
                    Velocity = new Vector2(-Velocity.X, Velocity.Y);
                }
                MoveBy(new Vector2(Scene.PlayArea.Max.X - Bounds.Max.X, 0));
            }
        }

        /// <summary>
        /// Velocity is in pixels per update call, so the speed depends on the frame rate.
        /// </summary>
        public override void Update(ControlState state)
        {
            base.Update(state);
            // Moves after the base update, so a bounce called after this method corrects the
            // position in the same frame.
            MoveBy(Velocity);
        }
    }
}
