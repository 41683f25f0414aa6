/*
 * Vector helpers for screen geometry and layout: conversions between Vector2, Vector3, Point and
 * angles, segment and rectangle hit tests, spherical interpolation, in-place shuffles, and offsets
 * that move a position by a DrawMode's padding. LineCrossRectangle builds on the private
 * LineIntersectsLine; the other methods stand alone.
 */
using System;

using Microsoft.Xna.Framework;

using Salad;

namespace Mahjong.Utils
{
    public static class VectorExtensions
    {
        /// <summary>
        /// Rotates by 90 degrees, so (1,0) becomes (0,1).
        /// </summary>
        public static Vector2 Perpendicular(this Vector2 vector)
        {
            return new Vector2(-vector.Y, vector.X);
        }

        public static Vector2 ToVector2(this Vector3 vector)
        {
            return new Vector2(vector.X, vector.Y);
        }

        public static Vector3 ToVector3(this Vector2 vector)
        {
            return new Vector3(vector.X, vector.Y, 0f);
        }

        /// <summary>
        /// Truncates toward zero, so (2.7,-1.5) becomes (2,-1).
        /// </summary>
        public static Point ToPoint(this Vector2 vector)
        {
            return new Point((int)vector.X, (int)vector.Y);
        }

        public static float ToAngle(this Vector2 vector)
        {
            return (float)(Math.Atan2(vector.Y, vector.X));
        }

        /// <summary>
        /// True if the segment crosses any of the four edges, or lies wholly inside the rectangle
        /// where it touches no edge.
        /// </summary>
        public static bool LineCrossRectangle(Point p1, Point p2, Rectangle r)
        {
            return LineIntersectsLine(p1, p2, new Point(r.X, r.Y), new Point(r.X + r.Width, r.Y)) ||
                LineIntersectsLine(p1, p2, new Point(r.X + r.Width, r.Y), new Point(r.X + r.Width, r.Y + r.Height)) ||
                LineIntersectsLine(p1, p2, new Point(r.X + r.Width, r.Y + r.Height), new Point(r.X, r.Y + r.Height)) ||
                LineIntersectsLine(p1, p2, new Point(r.X, r.Y + r.Height), new Point(r.X, r.Y)) ||
                (r.Contains(p1) && r.Contains(p2));
        }

        /// <summary>
        /// Solves both segments in parametric form: r is the position along the first and s along
        /// the second, and both must lie in [0,1]. For (0,0)-(2,2) against (0,2)-(2,0), d is -8 and
        /// r and s are both 0.5, meeting at (1,1). Parallel or collinear segments give a d of 0 and
        /// count as no hit.
        /// </summary>
        private static bool LineIntersectsLine(Point l1p1, Point l1p2, Point l2p1, Point l2p2)
        {
            float q = (l1p1.Y - l2p1.Y) * (l2p2.X - l2p1.X) - (l1p1.X - l2p1.X) * (l2p2.Y - l2p1.Y);
            float d = (l1p2.X - l1p1.X) * (l2p2.Y - l2p1.Y) - (l1p2.Y - l1p1.Y) * (l2p2.X - l2p1.X);

            if (d == 0)
            {
                return false;
            }

            float r = q / d;

            q = (l1p1.Y - l2p1.Y) * (l1p2.X - l1p1.X) - (l1p1.X - l2p1.X) * (l1p2.Y - l1p1.Y);
            float s = q / d;
            if (r < 0 || r > 1 || s < 0 || s > 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Interpolates along the arc between two directions; the dot product is the cosine of the
        /// angle only when both vectors have length 1. From (1,0) to (0,1) at step 0.5, the angle
        /// is pi/2 and both weights are sin(pi/4), giving about (0.707,0.707).
        /// </summary>
        public static Vector2 Slerp(Vector2 from, Vector2 to, float step)
        {
            if (step == 0)
            {
                return from;
            }

            if (from == to || step == 1)
            {
                return to;
            }

            double angleBetween = Math.Acos(Vector2.Dot(from, to));
            // An angle of 0 would make the divisor sin(0) zero, so the target is returned instead.
            if (angleBetween == 0.0)
            {
                return to;
            }

            double sinAngleBetween = Math.Sin(angleBetween);

            return (float)(Math.Sin((1.0f - step) * angleBetween) / sinAngleBetween) * from
                + (float)(Math.Sin(step * angleBetween) / sinAngleBetween) * to;
        }

        /// <summary>
        /// Adds 90 degrees to the direction angle, so a target at smaller Y, such as from (0,0) to
        /// (0,-10), gives 0, and a target straight to the right gives pi/2.
        /// </summary>
        public static float LookTo(this Vector2 from, Vector2 target)
        {
            Vector2 difference = target - from;
            return (float)(Math.Atan2(difference.Y, difference.X)) + MathHelper.ToRadians(90f);
        }

        public static void ShuffleArray(this int[] array)
        {
            Random rng = new Random();
            // Fisher-Yates from the end: each step swaps the last unshuffled slot with a random
            // slot at or before it, and an empty array is left unchanged.
            for (int n = array.Length; n > 0; --n)
            {
                int k = rng.Next(n);
                int temp = array[k];
                array[k] = array[n - 1];
                array[n - 1] = temp;
            }
        }

        public static void ShuffleList<T>(this System.Collections.Generic.IList<T> list)
        {
            int n = list.Count;

            Random rand = new Random();
            while (n > 1)
            {
                // The chosen index is swapped with the last unshuffled slot; lists with fewer than
                // two items are left unchanged.
                int index = rand.Next(0, n) % n;
                n--;
                T temp = list[index];
                list[index] = list[n];
                list[n] = temp;
            }
        }

        /// <summary>
        /// Keeps the position and scales only the size, truncating, so 100 by 50 scaled by
        /// (0.5,0.5) becomes 50 by 25.
        /// </summary>
        public static Rectangle ScaleRectangle(this Rectangle rect, Vector2 scale)
            => new Rectangle(rect.X, rect.Y, (int)(rect.Width * scale.X), (int)(rect.Height * scale.Y));

        /// <summary>
        /// The snap helpers shift a position by the DrawMode padding: Left and Top subtract, and
        /// Right and Bottom add. For example, with PaddingWidth 40 and PaddingHeight 20, (100,100)
        /// snapped to the left top becomes (60,80).
        /// </summary>
        public static Vector2 SnapToLeftTopDrawMode(this Vector2 vector2, DrawMode drawMode)
        {
            return vector2 + new Vector2(-drawMode.PaddingWidth,
                                                -drawMode.PaddingHeight);
        }

        public static Vector2 SnapToRightTopDrawMode(this Vector2 vector2, DrawMode drawMode)
        {
            return vector2 + new Vector2(drawMode.PaddingWidth,
                                               -drawMode.PaddingHeight);
        }

        public static Vector2 SnapToLeftBottomDrawMode(this Vector2 vector2, DrawMode drawMode)
        {
            return vector2 + new Vector2(-drawMode.PaddingWidth,
                                               drawMode.PaddingHeight);
        }

        public static Vector2 SnapToRightBottomDrawMode(this Vector2 vector2, DrawMode drawMode)
        {
            return vector2 + new Vector2(drawMode.PaddingWidth,
                                               drawMode.PaddingHeight);
        }

        public static Vector2 SnapToLeftDrawMode(this Vector2 vector2, DrawMode drawMode)
        {
            return vector2 - new Vector2(drawMode.PaddingWidth, 0);
        }

        public static Vector2 SnapToRightDrawMode(this Vector2 vector2, DrawMode drawMode)
        {
            return vector2 + new Vector2(drawMode.PaddingWidth, 0);
        }

        public static Vector2 SnapToTopDrawMode(this Vector2 vector2, DrawMode drawMode)
        {
            // Vector2 is a struct, so this changes only the copy that is returned.
            vector2.Y -= drawMode.PaddingHeight;
            return vector2;
        }

        public static Vector2 SnapToBottomDrawMode(this Vector2 vector2, DrawMode drawMode)
        {
            vector2.Y += drawMode.PaddingHeight;
            return vector2;
        }
    }
}
