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

        /// <summary>
        /// Points equal within the tolerance can fall on either side of any rounding step, so all
        /// points share one hash and sets and dictionaries decide by Equals.
        /// </summary>
        public int GetHashCode(Point3D obj)
        {
            return 0;
        }
    }
}
