using System;

namespace Geometry
{
    /// <summary>
    /// Двумерная локальная система координат на плоскости в трехмерной глобальной СК
    /// </summary>
    public class Frame2D
    {
        private readonly Point3D origin;
        private readonly Point3D xAxis;
        private readonly Point3D yAxis;

        /// <summary>
        /// Строим с помощью 3-х точек лежащих в одной плоскости
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public Frame2D(Point3D p0, Point3D p1, Point3D p2)
        {
            origin = p0;
            xAxis = Vector.GetVectorNorm(p1.Sub(p0));

            // v is normal to the plane; crossing it with X again yields the in-plane direction
            // perpendicular to X on the side of p2.
            var v = Vector.CrossProd(xAxis, p2.Sub(p0));
            yAxis = Vector.GetVectorNorm(Vector.CrossProd(v, xAxis));
        }

        public Point2D MapToLocalPlaneCoordinates(Point3D point)
        {
            // Rounding to 4 decimals means round trips through Unmap may differ by up to 0.00005
            // per coordinate.
            var x = (float)Math.Round(Vector.DotProd(point.Sub(origin), xAxis), 4);
            var y = (float)Math.Round(Vector.DotProd(point.Sub(origin), yAxis), 4);

            return new Point2D(x, y);
        }

        /// <summary>
        /// Inverse of MapToLocalPlaneCoordinates: origin plus x times xAxis plus y times yAxis.
        /// </summary>
        public Point3D UnmapToGlobalCoordinates(Point2D point)
        {
            var x = (float)Math.Round(origin._x + point._x * xAxis._x + point._y * yAxis._x, 4);
            var y = (float)Math.Round(origin._y + point._x * xAxis._y + point._y * yAxis._y, 4);
            var z = (float)Math.Round(origin._z + point._x * xAxis._z + point._y * yAxis._z, 4);

            return new Point3D(x, y, z);
        }
    }
}
