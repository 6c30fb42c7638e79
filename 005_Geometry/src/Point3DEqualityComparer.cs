using System.Collections.Generic;

namespace Geometry
{
    /// <summary>
    /// Необходим для сравнения разных ссылок на одни и те же точки 
    /// </summary>
    public class Point3DEqualityComparer : IEqualityComparer<Point3D>
    {
        public bool Equals(Point3D a, Point3D b)
        {
            // Relies on the == operator of Point3D; GetHashCode must agree with it for dictionary
            // and set use.
            return a == b;
        }

        public int GetHashCode(Point3D obj)
        {
            return obj.GetHashCode();
        }
    }
}
