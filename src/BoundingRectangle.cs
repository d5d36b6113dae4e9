/*
 * Axis-aligned rectangle stored as min and max corners. Game objects use it for containment,
 * overlap and gap-distance tests, and it is moved in place by adding an offset to both corners.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace WagonAdventure
{
    // I wish XNA had an actual bounding rectangle type
    public struct BoundingRectangle
    {
        public Vector2 Min, Max;

        /// <summary>
        /// The argument order is max then min, the reverse of the field order; swapping them gives
        /// a rectangle with negative width and height.
        /// </summary>
        public BoundingRectangle(Vector2 max, Vector2 min)
        {
            this.Max = max;
            this.Min = min;
        }

        public BoundingRectangle(float x, float y, float width, float height)
        {
            this.Min = new Vector2(x, y);
            Max = new Vector2(x + width, y + height);
        }

        public float X { get { return Min.X; } }
        public float Y { get { return Min.Y; } }
        public float Width { get { return Max.X - Min.X; } }
        public float Height { get { return Max.Y - Min.Y; } }
        /// <summary>
        /// Midpoint of the two corners; for (0,0)-(4,2) this is (2,1).
        /// </summary>
        public Vector2 Center { get { return Vector2.Lerp(Max, Min, .5f); } }

        public bool Contains(BoundingRectangle other)
        {
            return (other.Max.X <= Max.X &&
                other.Max.Y <= Max.Y &&
                other.Min.X >= Min.X &&
                other.Min.Y >= Min.Y);
        }

        public bool Contains(Vector2 point)
        {
            return (
                point.X <= Max.X &&
                point.Y <= Max.Y &&
                point.X >= Min.X &&
                point.Y >= Min.Y);
        }

        /// <summary>
        /// this bounding rectangle intersects other if there is a point inside both of them
        /// </summary>
        public bool Intersects(BoundingRectangle other)
        {
            // The comparisons are strict, so rectangles that only share an edge do not intersect,
            // while both Contains overloads count edges as inside.
            return (
                Max.X > other.Min.X &&
                Min.X < other.Max.X &&
                Max.Y > other.Min.Y &&
                Min.Y < other.Max.Y);
        }

        /// <summary>
        /// Euclidean gap between the nearest edges; an axis adds nothing when the projections
        /// overlap or touch. Example: (0,0,2,2) and (5,6,1,1) give sqrt(3*3+4*4)=5.
        /// </summary>
        public double Distance(BoundingRectangle other)
        {
            double result = 0;
            if (Max.X < other.Min.X)
            {
                double d = other.Min.X - Max.X;
                result += d * d;
            }
            else if (Min.X > other.Max.X)
            {
                double d = Min.X - other.Max.X;
                result += d * d;
            }
            if (Max.Y < other.Min.Y)
            {
                double d = other.Min.Y - Max.Y;
                result += d * d;
            }
            else if (Min.Y > other.Max.Y)
            {
                double d = Min.Y - other.Max.Y;
                result += d * d;
            }
            return Math.Sqrt(result);
        }

        /// <summary>
        /// Shifting both corners keeps the width and height unchanged.
        /// </summary>
        public void MoveBy(Vector2 offset)
        {
            Max += offset;
            Min += offset;
        }
    }
}
