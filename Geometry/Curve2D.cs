/*
 * Represents a curve as a list of 2D points and tests whether a point lies on it, within delta in
 * y, by linear interpolation on each segment whose x range spans the point's x.
 */
using Geometry;
using Geometry.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Geometry
{
    public class Curve2D
    {
        List<Point2D> points;

        public Curve2D(List<Point2D> points)
        {
            this.points = points;
        }

        public bool IsPointBelongCurve(Point2D point, double delta = 0.01)
        {
            /* считаем что точки curve 2д упорядоченны по возр координатыX
             */

            foreach (Segment2D s in this.points.Bigrams(false).Select(s => new Segment2D(s.Item1, s.Item2)))
            {
                if (s.P1._x <= point._x && point._x <= s.P2._x)
                {
                    var x1 = s.P1._x;
                    var x2 = s.P2._x;
                    var y1 = s.P1._y;
                    var y2 = s.P2._y;

                    // Two-point interpolation of y at point._x, compared with the point's own y:
                    // for segment (0,0)-(2,4) and point (1, 2.005), y is 2, the gap 0.005 is
                    // within 0.01, so the result is true.
                    if (Math.Abs((y1 * (point._x - x2)) / (x1 - x2) + ((y2 * (point._x - x1)) / (x2 - x1)) - point._y) <= delta)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
