/*
 * Line segment between two points, offering an intersection point, an orientation-based crossing
 * test, on-segment and on-line tests, and points at a given distance along it. The implicit line
 * equation is computed once in the constructor and read only by IsPointBelongLine. Several tests
 * round to three decimals, so tiny values count as zero.
 */
using System;

namespace Geometry
{
    public class Segment2D
    {
        public Point2D P1 { get; }

        public Point2D P2 { get; }

        private double[] coefficients;

        /// <summary>
        /// Points that compare equal with == are rejected, and the line coefficients are cached
        /// from the endpoints here.
        /// </summary>
        public Segment2D(Point2D p1, Point2D p2)
        {
            if (p1 == p2)
                throw new ArgumentException("Degenerate segment. Points are same");

            P1 = p1;
            P2 = p2;

            coefficients = GetLineEquationCoefficients();
        }

        public Point2D GetIntersection(Segment2D other)
        {
            double x1 = P1._x;
            double y1 = P1._y;
            double x2 = P2._x;
            double y2 = P2._y;

            double x3 = other.P1._x;
            double y3 = other.P1._y;
            double x4 = other.P2._x;
            double y4 = other.P2._y;


            // div is the cross product of the two direction vectors. Zero means the segments are
            // parallel or collinear, and null is returned even when collinear segments overlap.
            double div = ((y4 - y3) * (x2 - x1) - (x4 - x3) * (y2 - y1));
            if (div == 0)
                return null; 

            // ua and ub are the positions along this and the other segment, rounded so that hits
            // at endpoints still pass the [0, 1] check. Example: (0,0)-(2,2) against (0,2)-(2,0)
            // gives div -8, ua = ub = -4 / -8 = 0.5, and the point (1,1).
            double ua = Math.Round(((x4 - x3) * (y1 - y3) - (y4 - y3) * (x1 - x3)) / div, 3);
            double ub = Math.Round(((x2 - x1) * (y1 - y3) - (y2 - y1) * (x1 - x3)) / div, 3);

            if (ua >= 0 && ua <= 1 && ub >= 0 && ub <= 1)
                return new Point2D(x1 + ua * (x2 - x1), y1 + ua * (y2 - y1));
            else
                return null;
        }

        /// <summary>
        /// Segments cross when neither has both endpoints strictly on one side of the other, so
        /// touching at an endpoint counts.
        /// </summary>
        public bool HasIntersectedPoint(Segment2D other)
        {
            int s1 = GetOrientationSign(other.P1);
            int s2 = GetOrientationSign(other.P2);
            int s3 = other.GetOrientationSign(P1);
            int s4 = other.GetOrientationSign(P2);

            // A positive product means both points lie strictly on the same side.
            if (s1 * s2 > 0)
                return false;

            if (s3 * s4 > 0)
                return false;

            // All four signs being zero means the segments are collinear, and that case is
            // reported as false.
            if (s3 == 0 & s4 == 0 && s1 == 0 & s2 == 0)
                return false;

            return true;
        }


        /// <summary>
        /// |s - s1| divided by the segment length is the perpendicular distance from the point to
        /// the line and is compared with delta. The range checks then keep the point between the
        /// endpoints.
        /// </summary>
        public bool IsPointBelongSegment(Point2D point, double delta = 0.0001)
        {
            double s = (P2._x - P1._x) * (P1._y - point._y);
            double s1 = (P1._x - point._x) * (P2._y - P1._y);

            double sqrt = Math.Sqrt(Math.Pow((P2._x - P1._x), 2) + Math.Pow(P2._y - P1._y, 2));
            if (Math.Abs(Math.Abs(s - s1) / sqrt) > delta)
                return false;

            if (point._x < Math.Min(P1._x, P2._x) || point._x > Math.Max(P1._x, P2._x))
                return false;
            if (point._y < Math.Min(P1._y, P2._y) || point._y > Math.Max(P1._y, P2._y))
                return false;
            return true;
        }

        public bool IsPointBelongLine(Point2D point)
        {
            // The coefficients are not normalized, so the tolerance applies to the raw residual,
            // which scales with segment length, and not to a distance.
            return Math.Abs(coefficients[0] * point._x + coefficients[1] * point._y + coefficients[2]) < epsilon;
        }

        /// <summary>
        /// Returns the sign of the cross product of v and pv, rounded to three decimals so that
        /// nearly collinear points give 0.
        /// </summary>
        public int GetOrientationSign(Point2D p0)
        {
            var v = P2.Sub(P1);
            var pv = p0.Sub(P1);
            int sign =  Math.Sign(Math.Round(v._x * pv._y - v._y * pv._x, 3));
            return sign;
        }

        private const double epsilon = 0.0001;

        public override string ToString()
        {
            return $"({P1._x};{P1._y}),({P2._x};{P2._y})";
        }

        /// <summary>
        /// Gives a, b and c of a*x + b*y + c = 0 through both endpoints. For example, (0,0)-(2,2)
        /// gives -2, 2, 0, and (1,1) then evaluates to 0.
        /// </summary>
        private double[] GetLineEquationCoefficients()
        {
            return new[]
            {
                P1._y - P2._y,
                P2._x - P1._x,
                P1._x * P2._y - P1._y * P2._x
            };
        }


        /// <summary>
        /// Walks subLineLength units from P1 toward P2, and lengths that are negative or larger
        /// than the segment fall off it. Example: (0,0)-(3,4) has length 5, and 10 gives (6,8).
        /// </summary>
        public Point2D GetPointOnLine(float subLineLength)
        {
            Point2D temp = new Point2D();
            if (GetLength() == 0)
                return new Point2D();
            temp._x = P1._x + subLineLength * ((P2._x - P1._x) / GetLength());
            temp._y = P1._y + subLineLength * ((P2._y - P1._y) / GetLength());

            return temp;
        }

        public float GetLength()
        {
            return (float) Math.Sqrt(Math.Pow(P2._x - P1._x, 2) + Math.Pow(P2._y - P1._y, 2));
        }
    }
}
