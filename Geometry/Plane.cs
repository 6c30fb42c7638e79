using System;
using Geometry.Interfaces;

namespace Geometry
{
    public class Plane : IPlane
    {
        private const float INV_FACTOR = 1e-12f;

        public Point3D Normal { get; }

        /// <summary>
        /// Смещение плоскости от начала координат
        /// </summary>
        public float Shifting { get; set; }

        /// <summary>
        /// Конструктор плоскости по трем точкам
        /// </summary>
        /// <param name="p0">Первая точка</param>
        /// <param name="p1">Вторая точка</param>
        /// <param name="p2">Третья точка</param>
        public Plane(Point3D p0, Point3D p1, Point3D p2)
        {
            Point3D v1 = p1.Sub(p0);
            Point3D v2 = p2.Sub(p0);

            this.Normal = Vector.CrossProd(v1, v2);

            // Collinear or coincident points give a near-zero cross product and are rejected.
            if (Vector.GetVectorLength(this.Normal) < INV_FACTOR)
                throw new Exception("Вектор нормали плоскости равен нулю");

            // D in Ax+By+Cz+D=0, chosen so p0 satisfies the equation; Normal is not normalised, so
            // D scales with it.
            this.Shifting = -(Normal._x * p0._x + Normal._y * p0._y + Normal._z * p0._z);
        }

        /// <summary>
        /// Конструктор плоскости по точке и нормали
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="normal"></param>
        public Plane(Point3D p0, Point3D normal)
        {
            if (Vector.GetVectorLength(normal) < INV_FACTOR)
                throw new Exception("Вектор нормали плоскости равен нулю");

            this.Normal = normal;
            this.Shifting = -(Normal._x * p0._x + Normal._y * p0._y + Normal._z * p0._z);
        }

        public Plane(Point3D normal, float shifting)
        {
            if (Vector.GetVectorLength(normal) < INV_FACTOR)
                throw new Exception("Вектор нормали плоскости равен нулю");

            this.Normal = normal;
            this.Shifting = shifting;
        }

        /// <summary>
        /// Относительное положение точки относительно плоскости
        /// </summary>
        /// <param name="point"></param>
        /// <returns>Если результат > 0, точка расположена перед плоскостью, 
        /// если меньше 0, точка за плоскостью, 
        /// если равен 0, точка принадлежит плоскости</returns>
        public float PointPosition(Point3D point)
        {
            // M_(plane i) = (Ax(i) + By(i) + Cz(i) + D)/sqrt(A*A + B*B + C*C)
            float valueOfLength = Vector.GetVectorLength(this.Normal);
            // Dividing by the normal length turns the value into a signed distance.
            return (this.Normal._x * point._x + this.Normal._y * point._y + this.Normal._z * point._z + this.Shifting) / (valueOfLength);
        }

        /// <summary>
        /// Относительное положение плоскости
        /// </summary>
        /// <param name="plane"></param>
        /// <returns>Если результат > 0, переданная плоскость расположена перед данной плоскостью, 
        /// если меньше 0, за данной плоскостью, 
        /// если равен 0, плоскости совпадают</returns>
        public float PlanePosition(Plane plane)
        {
            float valueOfLength = Vector.GetVectorLength(this.Normal);
            // Compares shifts only, so the result is meaningful only when both planes share the
            // same normal.
            return (plane.Shifting - this.Shifting) / valueOfLength;
        }
    }
}
