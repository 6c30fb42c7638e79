using MathNet.Numerics.LinearAlgebra;
using System;

namespace Geometry
{
    /// <summary>
    /// Локальная система координат для глобальных координат
    /// </summary>
    public class Frame
    {
        /// <summary>
        /// Обратная матрица перехода из глобальной системы координат в локальную,
        /// вычисляется в DetermineInverseMatrix()
        /// </summary>
        public Matrix<float> InverseTransitionMatrix { get; private set; }

        /// <summary>
        /// Единичный вектор оси локальной системы координат X в глобальных координатах
        /// </summary>
        public Point3D Dir_X { get; private set; }

        /// <summary>
        /// Единичный вектор оси локальной системы координат Y в глобальных координатах
        /// </summary>
        public Point3D Dir_Y { get; private set; }

        /// <summary>
        /// Единичный вектор оси локальной системы координат Z в глобальных координатах
        /// </summary>
        public Point3D Dir_Z { get; private set; }

        /// <summary>
        /// Начало локальной системы координат в глобальных координатах
        /// </summary>
        public Point3D Centre { get; private set; }

        public override string ToString()
        {
            return string.Format("{0};{1};{2};{3}", Centre, Dir_X, Dir_Y, Dir_Z);
        }

        /// <summary>
        /// Преобразует глобальные координаты в локальные
        /// </summary>
        /// <param name="point"></param>
        public Point3D GetCoordsInFrame(Point3D point)
        {
            Point3D pointWithOffset = point.Sub(this.Centre); // зацентрируем точку
            var pointCoords = Vector<float>.Build.DenseOfArray(new float[] { pointWithOffset._x, pointWithOffset._y, pointWithOffset._z });

            // Multiplication happens after the Centre offset is removed, so rotation and
            // translation are applied in that order.
            Vector<float> pointCoords_InFrame = InverseTransitionMatrix.Multiply(pointCoords);

            return new Point3D(pointCoords_InFrame[0], pointCoords_InFrame[1], pointCoords_InFrame[2]);
        }

        /// <summary>
        /// Находит обратную матрицу перехода для преобразований из глобальной системы координат в локальную
        /// </summary>
        public void DetermineInverseMatrix()
        {
            // матрица, строки которой - орты локальной системы координат в глобальных координатах
            var TransitionMatrix = Matrix<float>.Build.DenseOfArray(new float[,]
                                                                       {
                                                                           {Dir_X._x,Dir_X._y,Dir_X._z},
                                                                           {Dir_Y._x,Dir_Y._y,Dir_Y._z},
                                                                           {Dir_Z._x,Dir_Z._y,Dir_Z._z},
                                                                       });

            var TransitionMatrix_Transpose = TransitionMatrix.Transpose();

            // Exact float comparison: nearly parallel axes give a tiny non-zero determinant and
            // pass this check.
            if (TransitionMatrix_Transpose.Determinant() == 0)
            {
                throw new Exception("Матрица вырождена, обратной матрицы не существует");
            }

            // For orthonormal axes the inverse of the transpose equals the matrix with the axes as
            // rows, so global offsets map onto local X, Y, Z.
            this.InverseTransitionMatrix = TransitionMatrix_Transpose.Inverse();
        }

        /// <summary>
        /// Конструктор локальной системы координат по умолчанию совпадает с глобальной
        /// </summary>
        public Frame()
        {
            this.Dir_Z = new Point3D(0f, 0f, 1f);
            this.Dir_Y = new Point3D(0f, 1f, 0f);
            this.Dir_X = new Point3D(1f, 0f, 0f);
            this.Centre = new Point3D();
            this.DetermineInverseMatrix();
        }

        /// <summary>
        /// Конструктор локальной системы координат, построенный по 3 точкам
        /// </summary>
        /// <param name="p0">Начало локальной системы координат</param>
        /// <param name="p1">Определяет ось Х</param>
        /// <param name="p2">В плоскости, образованной векторами Х и p2-p0, строится ось Y перпендикуляарная Х</param>
        public Frame(Point3D p0, Point3D p1, Point3D p2)
        {
            // Only coincident points are rejected here; three collinear points are rejected by the
            // Plane constructor through its zero normal.
            if (p0 == p1 || p0 == p2)
                throw new Exception("Попытка построения поверхности с помощью одной точки");

            Plane plane = new Plane(p0, p1, p2);
            this.Dir_Z = plane.Normal;  // единичный вектор нормали к плоскости по определению перпендикулярен 2м векторам
            // Plane.Normal is the raw cross product, whose length equals twice the triangle area,
            // so it is normalised here.
            this.Dir_Z = Vector.GetVectorNorm(this.Dir_Z);

            this.Dir_X = p1.Sub(p0);
            this.Dir_X = Vector.GetVectorNorm(this.Dir_X);

            // Z cross X gives a unit Y with a right-handed frame since both inputs are unit and
            // perpendicular.
            this.Dir_Y = Vector.CrossProd(this.Dir_Z, this.Dir_X);  // единичный вектор оси У перпендикулярен 2м векторам

            this.Centre = p0;

            // Must run after all axes are set, otherwise GetCoordsInFrame uses a stale matrix.
            this.DetermineInverseMatrix();
        }

        /// <summary>
        /// Cдвигает начало координат
        /// </summary>
        /// <param name="shifting"> Смещение задается в локальных координатах</param>
        public void Shift(Point3D shifting)
        {
            // перевод смещения из локальных координат в глобальные
            // т.к. смещение инвариантно к повороту, не нужно создавать новую матрицу преобразований

            Point3D OffssetX = this.Dir_X.Mult(shifting._x);
            // The offset is a combination of the current axes, so it is expressed in the frame as
            // it stands after any earlier Rotate.
            Point3D OffssetY = this.Dir_Y.Mult(shifting._y);
            Point3D OffssetZ = this.Dir_Z.Mult(shifting._z);

            Point3D OffssetXYZ = OffssetX.Sum(OffssetY).Sum(OffssetZ);

            // The inverse matrix depends only on axes, so it is not rebuilt here.
            this.Centre = this.Centre.Sum(OffssetXYZ);
        }

        /// <summary>
        /// Поворачивает локальную систему координат на угол angle относительно вектора направления 
        /// </summary>
        /// <param name="axis"> Вектор направления задается в любой глобальной СК</param>
        /// <param name="angle"> Угол вращения задается в градусах</param>
        public void Rotate(Point3D axis, float angle)
        {
            this.Dir_X = Vector.GetVectorRotation(Dir_X, axis, angle);
            this.Dir_Y = Vector.GetVectorRotation(Dir_Y, axis, angle);
            this.Dir_Z = Vector.GetVectorRotation(Dir_Z, axis, angle);

            // Rebuilding is required because all three axes changed; Centre stays fixed.
            this.DetermineInverseMatrix();
        }
    }
}
