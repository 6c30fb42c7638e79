using System.Linq;
using System;
using System.Collections.Generic;
using Geometry.Interfaces;

namespace Geometry
{
    /// <summary>
    /// Класс для реализации функций, позволяющих перемещать и закручивать по кругу точки
    /// </summary>
    public static class PointsSorter
    {
        /// <summary>
        /// Обменивает местами x-й и y-й элементы массива
        /// </summary>
        /// <typeparam name="T">тип элементов массива</typeparam>
        /// <param name="objectArray">массив</param>
        /// <param name="x">первый индекс</param>
        /// <param name="y">второй индекс</param>
        public static bool SwapArray<T>(T[] objectArray, int x, int y)
        {
            // Negative indices are not checked and throw from the array access.
            if (objectArray.Length <= y || objectArray.Length <= x) return false;

            T element = objectArray[x];

            objectArray[x] = objectArray[y];
            objectArray[y] = element;

            return true;
        }

        /// <summary>
        /// Полностью аналогично методу SwapArray, но работает с динамическим списком
        /// </summary>
        /// <typeparam name="T">тип элементов списка</typeparam>
        /// <param name="objectArray">массив</param>
        /// <param name="firstIndex">первый индекс</param>
        /// <param name="secondIndex">второй индекс</param>
        /// <returns></returns>
        public static bool SwapList<T>(List<T> objectArray, int firstIndex, int secondIndex)
        {
            if (objectArray.Count <= secondIndex || objectArray.Count <= firstIndex) return false;

            T element = objectArray[firstIndex];
            objectArray[firstIndex] = objectArray[secondIndex];
            objectArray[secondIndex] = element;

            return true;
        }

        /// <summary>
        /// Сортирует массив точек так, что они отстраиваются друг за другом
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objects"></param>
        public static void RoundSort<T>(this T[] objects) where T : IPosition3D
        {
            int first = 0;
            int second = 1;

            // Requires at least two points; with fewer the index access inside TryGetPlane throws.
            Plane plane = TryGetPlane(objects);

            if (plane == null) return;
            do
            {
                // Accepts second as the successor of first when all other points lie on one side
                // of the edge, then moves it next to first.
                if (CheckVectorsOrientation(objects, first, second, plane))
                {
                    if (second - first > 1)
                    {
                        SwapArray(objects, first + 1, second);
                        second = first + 1;
                    }
                    first++;
                }
                second++;
            } while (first != objects.Length - 1 && second != objects.Length);
        }

        /// <summary>
        /// Пытается построить плоскость по первым двум точкам и первой не лежащей с ними на одной прямой точке
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objects"></param>
        /// <returns>Плоскость или null, если все точки лежат на одной прямой</returns>
        private static Plane TryGetPlane<T>(T[] objects) where T : IPosition3D
        {
            Point3D p0 = new Point3D(objects[0]._x, objects[0]._y, objects[0]._z);
            Point3D p1 = new Point3D(objects[1]._x, objects[1]._y, objects[1]._z);

            for (int i = 0; i < objects.Length - 2; i++)
            {
                Point3D p2 = new Point3D(objects[i + 2]._x, objects[i + 2]._y, objects[i + 2]._z);
                var v1 = p1.Sub(p0);
                var v2 = p2.Sub(p0);
                var crossProd = Vector.CrossProd(v1, v2);

                // Threshold 1e-6 on the cross-product length decides collinearity.
                if (Vector.GetVectorLength(crossProd) > 1e-6)
                    return new Plane(p0, crossProd) { Shifting = 0 };
            }
            return null;
        }

        /// <summary>
        /// Пытается построить плоскость по первым двум точкам и первой не лежащей с ними на одной прямой точке
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objects"></param>
        /// <returns>Плоскость или null, если все точки лежат на одной прямой</returns>
        private static Plane TryGetPlane<T>(List<T> objects) where T : IPosition3D
        {
            Point3D p0 = new Point3D(objects[0]._x, objects[0]._y, objects[0]._z);
            Point3D p1 = new Point3D(objects[1]._x, objects[1]._y, objects[1]._z);

            for (int i = 0; i < objects.Count - 2; i++)
            {
                Point3D p2 = new Point3D(objects[i + 2]._x, objects[i + 2]._y, objects[i + 2]._z);
                var v1 = p1.Sub(p0);
                var v2 = p2.Sub(p0);
                var crossProd = Vector.CrossProd(v1, v2);

                if (Vector.GetVectorLength(crossProd) > 1e-6)
                    return new Plane(p0, crossProd) { Shifting = 0 };
            }
            return null;
        }

        /// <summary>
        /// Проверяет, лежат ли все остальные точки по одну сторону от вектора,
        /// проведенного из точки firstInd в точку secondInd
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="points"></param>
        /// <param name="firstInd"></param>
        /// <param name="secondInd"></param>
        /// <param name="plane"></param>
        /// <returns></returns>
        private static bool CheckVectorsOrientation<T>(T[] points, int firstInd, int secondInd, Plane plane) where T : IPosition3D
        {
            List<float> listOfValues = new List<float>();

            Point3D pA =
                new Point3D
                {
                    _x = points[secondInd]._x - points[firstInd]._x,
                    _y = points[secondInd]._y - points[firstInd]._y,
                    _z = points[secondInd]._z - points[firstInd]._z
                };

            for (int i = 0; i < points.Length; i++)
            {
                if (i == firstInd || i == secondInd) continue;

                Point3D pB =
                    new Point3D
                    {
                        _x = points[i]._x - points[firstInd]._x,
                        _y = points[i]._y - points[firstInd]._y,
                        _z = points[i]._z - points[firstInd]._z
                    };

                var vector = Vector.CrossProd(pA, pB);
                float result = plane.PointPosition(vector);
                listOfValues.Add(result);
            }

            // Zero counts on either side, so points collinear with the edge do not block
            // acceptance.
            if (listOfValues.All(x => Math.Sign(x) >= 0)) return true;
            if (listOfValues.All(x => Math.Sign(x) <= 0)) return true;

            return false;
        }

        public static void RoundSort<T>(this List<T> points) where T : IPosition3D
        {
            int first = 0;
            int second = 1;

            Plane plane = TryGetPlane(points);

            if (plane == null) return;
            do
            {
                if (CheckVectorsOrientation(points, first, second, plane))
                {
                    if (second - first > 1)
                    {
                        SwapList(points, first + 1, second);
                        second = first + 1;
                    }
                    first++;
                }
                second++;
            } while (first != points.Count - 1 && second != points.Count);
        }

        private static bool CheckVectorsOrientation<T>(List<T> points, int firstInd, int secondInd, Plane plane) where T : IPosition3D
        {
            List<float> listOfValues = new List<float>();

            Point3D pA =
                new Point3D
                {
                    _x = points[secondInd]._x - points[firstInd]._x,
                    _y = points[secondInd]._y - points[firstInd]._y,
                    _z = points[secondInd]._z - points[firstInd]._z
                };

            for (int i = 0; i < points.Count; i++)
            {
                if (i == firstInd || i == secondInd) continue;

                Point3D pB =
                    new Point3D
                    {
                        _x = points[i]._x - points[firstInd]._x,
                        _y = points[i]._y - points[firstInd]._y,
                        _z = points[i]._z - points[firstInd]._z
                    };

                var vector = Vector.CrossProd(pA, pB);
                float result = plane.PointPosition(vector);
                listOfValues.Add(result);
            }

            if (listOfValues.All(x => Math.Sign(x) >= 0)) return true;
            if (listOfValues.All(x => Math.Sign(x) <= 0)) return true;

            return false;
        }

        /// <summary>
        /// Greedy nearest-neighbour ordering: each step brings the point nearest to points[i] into
        /// position i plus 1; the first point stays fixed.
        /// </summary>
        public static void SortByDistance<T>(this List<T> points) where T : IPosition3D
        {
            for (int i = 0; i < (points.Count - 1); i++)
            {
                List<float> lengths = new List<float>();
                for (int j = (i + 1); j < points.Count; j++)
                {
                    var pX = points[i]._x - points[j]._x;
                    var pY = points[i]._y - points[j]._y;
                    var pZ = points[i]._z - points[j]._z;

                    float len = Vector.GetVectorLength(new Point3D(pX, pY, pZ));
                    lengths.Add(len);
                }

                // Index within lengths is offset from i plus 1, so ind plus i is the absolute
                // index; ties pick the earliest.
                int ind = lengths.IndexOf(lengths.Min()) + 1;

                SwapList(points, (i + 1), (ind + i));
            }
        }
    }
}
