/*
 * Axis-aligned integer rectangle, built either from the extreme coordinates of a point set or from
 * four edges, and used for overlap, containment and point-in-box tests. Both constructors leave
 * Left <= Right and Bottom <= Top, so Top is the larger y.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Geometry
{
    public class RectangleBox
    {
        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }
        public int Bottom { get; set; }

        public RectangleBox(IEnumerable<Point2D> points)
        {
            // Count enumerates the sequence, and each of the four Select calls below enumerates it
            // again. Fewer than two points throws an ArgumentException.
            if (points.Count() < 2)
                throw new ArgumentException("Для построения прямоугольника нужно минимум 2 точки");
            // The cast to int truncates toward zero. For example, a maximum x of 3.7 gives Right
            // 3, and a minimum x of -1.2 gives Left -1.
            Right = (int) points.Select(p => p._x).Max();
            Left = (int) points.Select(p => p._x).Min();
            Top = (int) points.Select(p => p._y).Max();
            Bottom = (int) points.Select(p => p._y).Min();
        }

        /// <summary>
        /// Arguments come in the order left, right, bottom, top, and swapped pairs are reordered.
        /// For example, (5, 2, 9, 1) gives Left 2, Right 5, Bottom 1, Top 9.
        /// </summary>
        public RectangleBox(int left, int right, int bottom, int top)
        {
            Right = right;
            Left = left;
            if (left > right)
            {
                Right = left;
                Left = right;
            }
            Bottom = bottom;
            Top = top;
            if (bottom > top)
            {
                Bottom = top;
                Top = bottom;
            }
        }

        /// <summary>
        /// Overlap uses closed intervals on both axes, so boxes that only share an edge or a corner
        /// count as intersecting.
        /// </summary>
        public bool IsIntersectWithOther(RectangleBox other)
        {
            return (Left <= other.Right && Right >= other.Left && Top >= other.Bottom && Bottom <= other.Top);
        }

        /// <summary>
        /// True when this box lies inside other, with shared edges allowed.
        /// </summary>
        public bool IsInnerOther(RectangleBox other)
        {
            if (other.Left <= Left && Right <= other.Right && other.Top >= Top && Bottom >= other.Bottom)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Corners are listed in the order top-left, bottom-left, bottom-right, top-right.
        /// </summary>
        public Point2D[] GetPoints()
        {
            return new[]
            {
                new Point2D(Left, Top), new Point2D(Left, Bottom), new Point2D(Right, Bottom), new Point2D(Right, Top)
            };
        }

        /// <summary>
        /// True only when every point passes the same bounds as IsPointInside; an empty array gives
        /// true.
        /// </summary>
        public bool IsPointsInside(Point2D[] points)
        {
            int count = 0;

            for (int i = 0; i < points.Length; i++)
            {
                // The box is widened by 5 to the left and upward, while the right and bottom edges
                // are exclusive. With Left 0 and Right 10, x must lie in (-5, 10).
                if (points[i]._x > Left - 5 && points[i]._x < Right && points[i]._y > Bottom && points[i]._y < Top + 5)
                    count++;
            }

            if (count == points.Length)
                return true;

            return false;
        }

        public bool IsPointInside(Point2D point)
        {
            if ((point._x > Left - 5 && point._x < Right && point._y > Bottom && point._y < Top + 5))
                return true;
            return false;
        }
    }
}
