/*
 * Static helpers that treat Point3D, and Point2D for length, as vectors: length, normalization,
 * rotation about an axis, cross and dot products, sums, angle cosine, and collinearity and
 * same-direction tests. Rotation builds the axis-angle matrix and multiplies it with
 * MathNet.Numerics.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Geometry
{
    public static class Vector
    {
        /// <summary>
        /// Compares per-axis signs only and returns false when some axis has both a positive and a
        /// negative component among the vectors. Zeros are neutral, so (1,0,0) and (0,1,0) pass,
        /// and an empty list gives true.
        /// </summary>
        public static bool IsVectorsCoDirectional(List<Point3D> temp)
        {
            var sign_x = new int[temp.Count];
            var sign_y = new int[temp.Count];
            var sign_z = new int[temp.Count];
            for (int i = 0; i < temp.Count; i++)
            {
                sign_x[i] = Math.Sign(temp[i]._x);
                sign_y[i] = Math.Sign(temp[i]._y);
                sign_z[i] = Math.Sign(temp[i]._z);
            }
            if (sign_x.Contains(-1) && sign_x.Contains(1))
                return false;
            if (sign_y.Contains(-1) && sign_y.Contains(1))
                return false;
            if (sign_z.Contains(-1) && sign_z.Contains(1))
                return false;

            return true;
        }

        public static double GetVectorLength(Point2D p)
        {
            return Math.Sqrt(Math.Pow(p._x, 2) + Math.Pow(p._y, 2));
        }

        public static float GetVectorLength(this Point3D p)
        {
            return (float) Math.Sqrt(Math.Pow(p._x, 2) + Math.Pow(p._y, 2) + Math.Pow(p._z, 2));
        }

        /// <summary>
        /// A zero-length vector makes k infinite.
        /// </summary>
        public static Point3D GetVectorNorm(this Point3D p)
        {
            var len = GetVectorLength(p);
            var k = 1 / len;
            return p.Mult(k);
        }

        /// <summary>
        /// angle is in degrees, and axis must be a unit vector for the matrix to be a pure
        /// rotation. Example: axis (0,0,1) at 90 degrees maps (1,0,0) to about (0,1,0), since m11
        /// is 0, m21 is 1 and m31 is 0.
        /// </summary>
        public static Point3D GetVectorRotation(Point3D vec, Point3D axis, float angle)
        {
            var cos = (float) Math.Cos(angle * Math.PI / 180);
            var sin = (float) Math.Sin(angle * Math.PI / 180);
            var m11 = cos + (1 - cos) * axis._x * axis._x;
            var m12 = (1 - cos) * axis._x * axis._y - sin * axis._z;
            var m13 = (1 - cos) * axis._x * axis._z + sin * axis._y;
            var m21 = (1 - cos) * axis._y * axis._x + sin * axis._z;
            var m22 = cos + (1 - cos) * axis._y * axis._y;
            var m23 = (1 - cos) * axis._y * axis._z - sin * axis._x;
            var m31 = (1 - cos) * axis._z * axis._x - sin * axis._y;
            var m32 = (1 - cos) * axis._z * axis._y + sin * axis._x;
            var m33 = cos + (1 - cos) * axis._z * axis._z;

            var matrix = new float[,]
            {
                {m11, m12, m13},
                {m21, m22, m23},
                {m31, m32, m33}
            };
            // The matrix is multiplied by this column vector, so each result component is the dot
            // product of one matrix row with vec.
            var v = MathNet.Numerics.LinearAlgebra.Vector<float>.Build.DenseOfArray(new[] {vec._x, vec._y, vec._z});
            var res = MathNet.Numerics.LinearAlgebra.Matrix<float>.Build.DenseOfArray(matrix).Multiply(v);
            return new Point3D(res[0], res[1], res[2]);
        }

        /// <summary>
        /// Example: (1,0,0) crossed with (0,1,0) gives z = 1*1 - 0*0, which is (0,0,1).
        /// </summary>
        public static Point3D CrossProd(Point3D v1, Point3D v2)
        {
            Point3D temp = new Point3D();
            float[] vector1 = new[] {v1._x, v1._y, v1._z};
            float[] vector2 = new[] {v2._x, v2._y, v2._z};
            var x = vector1[1] * vector2[2] - vector1[2] * vector2[1];
            var y = vector1[2] * vector2[0] - vector1[0] * vector2[2];
            var z = vector1[0] * vector2[1] - vector1[1] * vector2[0];
            temp._x = x;
            temp._y = y;
            temp._z = z;
            return temp;
        }

        public static float DotProd(Point3D v1, Point3D v2)
        {
            var x = v1._x * v2._x;
            var y = v1._y * v2._y;
            var z = v1._z * v2._z;
            return x + y + z;
        }

        public static Point3D GetVectorsSumm(Point3D v1, Point3D v2)
        {
            Point3D temp = new Point3D();
            float[] vector1 = new[] {v1._x, v1._y, v1._z};
            float[] vector2 = new[] {v2._x, v2._y, v2._z};
            temp._x = vector1[0] + vector2[0];
            temp._y = vector1[1] + vector2[1];
            temp._z = vector1[2] + vector2[2];
            return temp;
        }

        /// <summary>
        /// Divides the dot product by the product of the lengths, so a zero vector yields 0/0,
        /// which is NaN.
        /// </summary>
        public static float GetCosAngleVectors(this Point3D n1, Point3D n2)
        {
            var dotProd = DotProd(n1, n2);
            var len1 = GetVectorLength(n1);
            var len2 = GetVectorLength(n2);
            return dotProd / (len1 * len2);
        }

        /// <summary>
        /// Vectors equal to (0,0,0) under Point3D's == count as collinear with anything, which also
        /// avoids the NaN from the cosine. Otherwise a pair passes when |cos| is within 1e-5 of 1,
        /// so (1,0,0) and (-2,0,0) pass as well.
        /// </summary>
        public static bool CheckCollinearityVectors(Point3D vector1, Point3D vector2)
        {
            if (vector1 == new Point3D(0f, 0f, 0f) || vector2 == new Point3D(0f, 0f, 0f))
                return true;
            return (1-Math.Abs(GetCosAngleVectors(vector1, vector2)) <= 0.00001);
        }
    }
}
