using System;
using System.Collections.Generic;
using System.Linq;

namespace Geometry
{
    /// <summary>
    /// Для построения выпуклой оболочки лежащей в одной плоскости
    /// </summary>
    public class Hull2DCreator
    {
        public bool TryCreateHullGraham(IEnumerable<Point2D> input, out Polygon output)
        {
            output = null;

            // Count, Last and First each enumerate the input again, so a lazy sequence is
            // evaluated several times.
            if (input.Count() < 3)
            {
                // Unable to build a convex hull. Number of points must be 3 or more.
                return false;
            }

            // Collinearity is tested against the segment between the lowest and highest points in
            // x, then y order, which holds every point of a line, with tolerance 1e-4.
            var ordered = input.OrderBy(p => p._x).ThenBy(p => p._y);
            var directedSegment = new Segment2D(ordered.Last(), ordered.First());
            if (input.All(x => directedSegment.IsPointBelongSegment(x, 1e-4)) == true)
            {
                // Unable to build a convex hull. All points belongs one line.
                return false;
            }

            var result = GetHullGraham(input).ToList();
            output = new Polygon(result);

            return true;
        }

        public Polygon CreateHullGraham(IEnumerable<Point2D> points)
        {
            if (points.Count() < 3)
            {
                throw new ArgumentException("Unable to build a convex hull. Number of points must be 3 or more.");
            }

            var ordered = points.OrderBy(p => p._x).ThenBy(p => p._y);
            var directedSegment = new Segment2D(ordered.Last(), ordered.First());
            if (points.All(x => directedSegment.IsPointBelongSegment(x, 1e-4)) == true)
            {
                throw new ArgumentException("Unable to build a convex hull. All points belongs one line.");
            }

            return new Polygon(GetHullGraham(points).ToList());
        }

        /// <summary>
        /// Вычисление выпуклой оболочки алгоритмом Грэхема
        /// </summary>
        /// <param name="points">Точки, на основе которых необходимо построить выпуклую оболочку</param>        
        ///<returns>Упорядоченый список точек, в порядке обхода выпуклой оболочки</returns>
        public IEnumerable<Point2D> GetHullGraham(IEnumerable<Point2D> points)
        {
            // The lowest point, leftmost on ties, is a hull vertex, so every other point has a
            // polar angle between 0 and pi from it.
            var startPoint = points.OrderBy(p => p._y).ThenBy(p => p._x).First();

            var sortedPoints = points
                .Distinct()
                .Where(point => point != startPoint)
                .GroupBy(point => GetPolarAngle(startPoint, point))
                .Select(group => group.OrderByDescending(point => Vector.GetVectorLength(point.Sub(startPoint))).First())
                .OrderBy(point => GetPolarAngle(startPoint, point))
                .ToArray();

            var stack = new Stack<Point2D>();

            stack.Push(startPoint);
            // Needs at least two distinct angles after grouping; the collinear check before
            // calling ensures this.
            stack.Push(sortedPoints[0]);
            stack.Push(sortedPoints[1]);

            for (var i = 2; i < sortedPoints.Length; i++)
            {
                // Pops while the turn is not strictly left, so collinear points on the hull edge
                // are dropped.
                while (new Segment2D(NextToTop(stack), stack.Peek()).GetOrientationSign(sortedPoints[i]) <= 0)
                {
                    stack.Pop();
                }

                stack.Push(sortedPoints[i]);
            }

            // Stack enumerates top first, so reversing gives the traversal order from startPoint.
            return stack.Reverse();
        }

        /// <summary>
        /// Вычисление выпуклой оболочки алгоритмом Эндрю
        /// </summary>
        /// <param name="points">Точки, на основе которых необходимо построить выпуклую оболочку</param>        
        ///<returns>Упорядоченый список точек, в порядке обхода выпуклой оболочки</returns>
        public IEnumerable<Point2D> GetHullAndrew(IEnumerable<Point2D> points)
        {
            if (points.Count() < 3)
            {
                throw new ArgumentException("Unable to build a convex hull. Number of points must be 3 or more.");
            }

            var directedSegment = new Segment2D(points.Last(), points.First());
            if (points.All(x => directedSegment.IsPointBelongSegment(x, 1e-4)) == true)
            {
                throw new ArgumentException("Unable to build a convex hull. All points belongs one line.");
            }

            bool IsNonClockWiseRotation(Point2D by, Point2D ci, Point2D cj)
            {
                // Cross product of (ci minus by) and (cj minus by); non-positive means a clockwise
                // turn or collinear.
                return (ci._x - by._x) * (cj._y - by._y) - (ci._y - by._y) * (cj._x - by._x) <= 0;
            }

            var orderedPoints = points.OrderBy(p => p._x).ThenBy(p => p._y).ToList();
            // Twice the count bounds the combined lower and upper chains.
            var result = new Point2D[orderedPoints.Count() * 2];

            int k = 0;

            // Строим нижнюю часть
            for (int i = 0; i < orderedPoints.Count(); i++)
            {
                var point = orderedPoints[i];

                while (k >= 2 && IsNonClockWiseRotation(result[k - 2], result[k - 1], point))
                {
                    k--;
                }
                result[k++] = point;
            }

            // Строим верхнюю часть
            for (int i = (orderedPoints.Count() - 2), t = k + 1; i >= 0; i--)
            {
                var point = orderedPoints[i];

                while (k >= t && IsNonClockWiseRotation(result[k - 2], result[k - 1], point))
                {
                    --k;
                }

                result[k++] = point;
            }

            var res = new Point2D[k - 1];
            // Skips index 0 and drops the last slot, which repeats the first point since the upper
            // chain ends there.
            Array.Copy(result, 1, res, 0, k - 1);

            return res;
        }

        #region Вспомогательные методы

        private Point2D NextToTop(Stack<Point2D> stack)
        {
            var top = stack.Pop();
            var nextToTop = stack.Peek();
            stack.Push(top);

            return nextToTop;
        }

        private float GetPolarAngle(Point2D localCenter, Point2D p)
        {
            // Acos of the X cosine gives 0 to pi, which suffices because all points lie at or
            // above the start point.
            return Convert.ToSingle(Math.Acos((p._x - localCenter._x) / Vector.GetVectorLength(p.Sub(localCenter))));
        }

        #endregion
    }
}
