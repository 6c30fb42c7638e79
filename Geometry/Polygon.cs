/*
 * Keeps the vertices of a flat polygon in order and computes its area once with the shoelace
 * formula. Containment is tested by adding up the triangles the point forms with each vertex pair
 * and comparing that sum with the stored area.
 */
using Geometry.Extensions;
using Geometry.Interfaces;
using System;
using System.Collections.Generic;

namespace Geometry
{
    /// <summary>
    /// Многоугольник, лежащий в одной плоскости
    /// </summary>
    public class Polygon
    {
        private readonly List<Point2D> points;
        private double area { get; }

        internal Polygon(List<Point2D> points)
        {
            this.points = points;
            this.area = this.GetPolygonArea();
        }

        // Без изменения внешних точек
        public IEnumerable<Point2D> GetPoints()
        {
            foreach (var point in points)
            {
                yield return point;
            }
        }

        public double Area => this.area;
        /// <summary>
        /// The term after the loop closes the ring from the last vertex back to the first. For the
        /// unit square (0,0),(1,0),(1,1),(0,1) the terms are 0, 1, 1 and 0, so the area is 1.
        /// </summary>
        private double GetPolygonArea()
        {
            double area = 0;
            var count = points.Count;

            for (int k = 0; k < (count - 1); k++)
            {
                area += points[k]._x * points[k + 1]._y - points[k + 1]._x * points[k]._y;
            }

            area += points[count - 1]._x * points[0]._y - points[0]._x * points[count - 1]._y;

            return 0.5 * Math.Abs(area);
        }

        public bool IsPointInsidePolygon(Point2D point, float epsilon = 1e-2f)
        {
            double generalArea = 0;
            foreach (var pair in points.Bigrams(returFirstObj: true))
            {
                var v1 = pair.Item2.Sub(pair.Item1);
                var v2 = point.Sub(pair.Item1);

                var area = 0.5 * Math.Abs(v1._x * v2._y - v1._y * v2._x);
                generalArea += area;
            }

            // Inside or on the edge of a convex polygon the triangle sum equals the area, and
            // outside it grows; epsilon is an absolute tolerance in area units.
            return Math.Abs(generalArea - this.area) < epsilon;
        }
    }
}
