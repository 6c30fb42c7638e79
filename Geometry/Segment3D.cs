/*
 * 3D segment with length, direction and plane intersection. The intersection projects both
 * endpoints onto the plane and blends the two projections, weighted by each endpoint's distance
 * from the plane.
 */
using System;
using System.Collections.Generic;


namespace Geometry
{
    public class Segment3D
    {
        public Point3D P0 { get; }
        public Point3D P1 { get; }
        /// <summary>
        /// Endpoints may coincide; GetPointOnLine then returns a default point.
        /// </summary>
        public Segment3D(Point3D p0, Point3D p1)
        {
            P0 = p0;
            P1 = p1;
        }
        public Point3D GetDirectVector()
        {
            return P1.Sub(P0);
        }
        public float GetLength()
        {
            return (float)Math.Sqrt(Math.Pow(P1._x - P0._x, 2) + Math.Pow(P1._y - P0._y, 2) + Math.Pow(P1._z - P0._z, 2));
        }

        /// <summary>
        /// Evaluates the plane equation n·p + Shifting for the point. Zero means the point lies on
        /// the plane, and the sign tells which side it is on.
        /// </summary>
        private float PointOnPlane(Plane plane, Point3D point)
        {
            return plane.Normal._x * point._x + plane.Normal._y * point._y + plane.Normal._z * point._z + plane.Shifting;
        }

        /// <summary>
        /// The result is subLineLength times the unit direction without P0 added. For example,
        /// (1,1,1)-(1,1,4) with 2 gives (0,0,2).
        /// </summary>
        public Point3D GetPointOnLine(float subLineLength)
        {
            Point3D temp = new Point3D();
            if (GetLength() == 0)
                return new Point3D();
            temp._x = subLineLength * ((P1._x - P0._x) / GetLength());
            temp._y = subLineLength * ((P1._y - P0._y) / GetLength());
            temp._z = subLineLength * ((P1._z - P0._z) / GetLength());

            return temp;
        }

        /// <summary>
        /// Throws when the direction is exactly perpendicular to the normal. state becomes true,
        /// with a default point returned, when the offsets of both endpoints from the plane show no
        /// opposing signs, meaning both endpoints are on one side. state is left untouched when an
        /// endpoint lies on the plane.
        /// </summary>
        public Point3D GetPlaneIntersection(ref bool state, Plane plane)
        {

            if (Vector.DotProd(new Point3D(P1._x - P0._x, P1._y - P0._y, P1._z - P0._z), plane.Normal) == 0)
            {
                throw new Exception("Прямая параллельна плоскости");
            }

            if (PointOnPlane(plane, P0) == 0)
            {
                return P0;
            }

            if (PointOnPlane(plane, P1) == 0)
            {
                return P1;
            }

            var p0 = P0.GetPointProectionOnPlane(plane);
            var p1 = P1.GetPointProectionOnPlane(plane);

            var temp0 = P0.Sub(p0);
            var temp1 = P1.Sub(p1);

            state = Vector.IsVectorsCoDirectional(new List<Point3D>() { temp0, temp1 });
            if (state)
                return new Point3D();

            var d0 = Vector.GetVectorLength(temp0);
            var d1 = Vector.GetVectorLength(temp1);
            // With d0 = 1 and d1 = 3, k0 is 0.75 and k1 is 0.25. The blend then lies a quarter of
            // the way from p0 to p1, which matches where the segment crosses the plane by similar
            // triangles.
            var k0 = 1 - d0 / (d0 + d1);
            var k1 = d0 / (d0 + d1);

            p0 = p0.Mult(k0);
            p1 = p1.Mult(k1);
            p0 = p0.Sum(p1);
            return p0;
        }
    }
}
