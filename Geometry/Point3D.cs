using Geometry.Attribute;
using Geometry.Interfaces;
using System;
using System.Globalization;

namespace Geometry
{
	/// <summary>
	/// Точка в трехмерном пространстве
	/// </summary>
	public class Point3D : IPoint3D, IPosition3D, IPointFunctions<Point3D>, IPositionFunctions<Point3D>, IEquatable<Point3D>
	{
        /// <summary> коэффициент запоминания миллиметров с точностью до 3 знаков после запятой </summary>
        private const int FACTOR = 1000;
        /// <summary> INV_FACTOR замена метода (1 / FACTOR)</summary>
        private const float INV_FACTOR = 0.0001f;

        public float _x { get; set; }
        public float _y { get; set; }
        public float _z { get; set; }
        /// <summary>
		/// Конструктор по умолчанию
		/// </summary>
		public Point3D()
		{
			_x = 0.0f;
            _y = 0.0f;
			_z = 0.0f;
		}
		/// <summary>
		/// Создает экземпляр точки по заданным координатам.
		/// </summary>
		/// <param name="x">Координата X.</param>
		/// <param name="y">Координата Y.</param>
		/// <param name="z">Координата Z.</param>
		public Point3D(float x, float y, float z)
		{
            _x = x;
            _y = y;
            _z = z;
        }

		public override string ToString()
		{
			return string.Format(NumberFormatInfo.InvariantInfo,"{0}|{1}|{2}", _x, _y, _z);
		}
		/// <summary>
		/// Перегрузка суммы двух точек
		/// </summary>
		/// <param name="AddedValue">присоединяемая точка</param>
		/// <returns> Point3D </returns>
		public Point3D Sum(Point3D AddedValue)
		{
			return new Point3D(_x + AddedValue._x, _y + AddedValue._y, _z + AddedValue._z);
		}
		/// <summary>
		/// Перегрузка разности двух точек
		/// </summary>
		/// <param name="SubstractValue">вычитаемая точка</param>
		/// <returns> Point3D </returns>
		public Point3D Sub(Point3D SubstractValue)
		{
			return new Point3D(_x- SubstractValue._x, _y- SubstractValue._y, _z- SubstractValue._z);
		}
		/// <summary>
		/// Деление на число 
		/// </summary> 
		/// <param name="divide">делитель</param>
		/// <returns> Point3D </returns>
		public Point3D Div(float divide)
		{
			// Float division by zero throws nothing; the coordinates become infinite or NaN.
			return new Point3D(_x / divide, _y / divide, _z / divide);
		}
		/// <summary>
		/// Перегрузка умножения точки на множитель 
		/// </summary> 
		/// <param name="multiplier">множитель </param>
		/// <returns> Point3D</returns>
		public Point3D Mult(float multiplier)
		{
			return new Point3D(_x * multiplier, _y * multiplier, _z * multiplier);
		}
		/// <summary>
		/// Вычисление суммы квадратов координат
		/// </summary>
		/// <returns>величина - квадрат длины вектора</returns>
		public double GetSquareSumCoords()
		{
			// The products are summed in float and only the final sum is widened to double.
			return _x * _x + _y * _y + _z * _z;
		}
		/// <summary>
		/// Проекция точки на плоскость
		/// </summary>
		/// <param name="plane">плоскость проекции</param>
		public Point3D GetPointProectionOnPlane(Plane plane)
		{                                        //ax+by+cz+d=0 - уравнения плоскости
			Point3D res = new Point3D(0f, 0f, 0f);

			float A = plane.Normal._x;
			float B = plane.Normal._y;
			float C = plane.Normal._z;


			float AS = A * A;
			float BS = B * B;
			float CS = C * C;
			// A zero normal makes this divisor zero, so the result coordinates come out NaN or
			// infinite rather than throwing.
			float normalSquared = AS + BS + CS;
			float D = plane.Shifting;

			// The point moves along the normal by t, where t = -(Ax + By + Cz + D) / (A² + B² +
			// C²); e.g. normal (0,0,2), D = -4, point (1,1,5) gives t = -6/4 = -1.5 and result
			// (1,1,2).
			float _t = (-1 * (A * this._x + B * this._y + C * this._z + D )) / normalSquared;

			res._x = (this._x + A * _t);
			res._y = (this._y + B * _t);
			res._z = (this._z + C * _t);                           //подставляем x,y,z в уравнение прямой и получившееся значение t отложим на вектор нормали

			return res;
		}

		public float GetDistanceToLine(Segment3D line)
		{
			Point3D L = line.GetDirectVector();
			// Distance is |(P - P0) x L| / |L|, the parallelogram area over its base; e.g. a line
			// through the origin along (1,0,0) and point (0,3,4) give cross product (0,4,-3) and
			// distance 5.
			return Vector.GetVectorLength(Vector.CrossProd(this.Sub(line.P0), L)) / Vector.GetVectorLength(L);
		}
		/// <summary>
		/// Принадлежит ли заданная точка  плоскости.
		/// </summary>
		/// <param name="plane">Первая плоскость</param>
		/// <returns> true -  принадлежит </returns>
		public bool IsBelongTo(Plane plane)
		{
			Point3D CheckedPoint = plane.Normal;

     		// The raw plane-equation value is compared, not divided by the normal length, so 0.01
     		// is a true distance only for a unit normal; with normal (0,0,2) a point 0.006 off the
     		// plane gives 0.012 and is rejected.
     		if (System.Math.Abs(CheckedPoint._x * this._x +
						  CheckedPoint._y * this._y +
						    CheckedPoint._z * this._z +
						    plane.Shifting) < 0.01)//плоскоость вычисленная по заданной точке, о  принадлежности которой нужно узнать.
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Перегрузка сравнения точек
		/// </summary>
		/// <param name="c1">первая точка</param>
		/// <param name="c2">вторая точка</param>
		/// <returns>true - если точки равны</returns>
	    [Warning("Не использовать оператор при работе с словарями!")]
        public static bool operator ==(Point3D c1, Point3D c2)
		{
			if (ReferenceEquals(c1, null) || ReferenceEquals(c2, null))
			{
				return ReferenceEquals(c1, c2);
			}
			// Each axis may differ by at most INV_FACTOR (0.0001); as in Point2D the match is not
			// transitive.
			return (Math.Abs(c1._x - c2._x) <= INV_FACTOR &&
					Math.Abs(c1._y - c2._y) <= INV_FACTOR &&
					Math.Abs(c1._z - c2._z) <= INV_FACTOR);
		}
		/// <summary>
		/// Перегрузка операции сравнения
		/// </summary>
		public static bool operator !=(Point3D p1, Point3D p2)
		{
			return !(p1 == p2);
		}
		public bool Equals(Point3D other)
		{
			if (this == other)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Each coordinate is scaled by FACTOR and truncated toward zero, e.g. 1.5 becomes
			// 1500, and x is shifted twice and y once before the XORs.
			int tempx, tempy, tempz;
			//Умножаем на факторы, чтобы не терять информацию при округлении
			tempx = (int)(this._x * FACTOR);
			tempy = (int)(this._y * FACTOR);
			tempz = (int)(this._z * FACTOR);
			//Логическое смещение на 5 битов и наложение XOR.
			return (((tempx << 5) ^ tempy) << 5) ^ tempz ^ 31;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			Point3D other = obj as Point3D;
			// Any object that is not a Point3D, and null, compares false; otherwise the tolerance
			// rule applies.
			return !ReferenceEquals(other, null) && Equals(other);
		}

	}
}
