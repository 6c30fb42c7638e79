using Geometry.Attribute;
using Geometry.Interfaces;
using System;
using System.Globalization;

namespace Geometry
{
	/// <summary>
	/// Точка.
	/// </summary>
	public class Point2D : IPoint2D, IPosition2D, IPointFunctions<Point2D>, IPositionFunctions<Point2D>, IEquatable<Point2D>
	{
		/// <summary> коэффициент запоминания миллиметров с точностью до 3 знаков после запятой </summary>
		private const int FACTOR = 1000;
		/// <summary> INV_FACTOR замена метода (1 / FACTOR)</summary>
		private const float INV_FACTOR = 0.0001f;
		public double _x { get; set; }
	    public double _y { get; set; }
        /// <summary>
		/// Конструктор по умолчанию  
		/// </summary>
		public Point2D()
		{
			_x = 0.0f;
            _y = 0.0f;
		}
		/// <summary>
		/// Создает экземпляр точки по заданным координатам.
		/// </summary>
		/// <param name="x">Координата X.</param>
		/// <param name="y">Координата Y.</param>
		public Point2D(double x, double y)
		{
			_x = x;
            _y = y;
        }

		/// <summary>
		/// Defers to the tolerance-based ==, so distinct points within 0.0001 on each axis are
		/// equal, and a null other gives false.
		/// </summary>
		public bool Equals(Point2D other)
		{
			if (this == other)
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Each coordinate is scaled by FACTOR and truncated toward zero before mixing, e.g. _x
			// = 1.2345 contributes 1234.
			int tempx, tempy;
			//Умножаем на факторы, чтобы не терять информацию при округлении
			tempx = (int)(this._x * FACTOR);
			tempy = (int)(this._y * FACTOR);
			//Логическое смещение на 5 битов и наложение XOR.
			return ((tempx << 5) ^ tempy) ^ 31;

		}

		public override string ToString()
		{
			// Invariant formatting prints (1.5, -2) as "1.5|-2" under any culture.
			return string.Format(NumberFormatInfo.InvariantInfo, "{0}|{1}", _x, _y);
		}
		/// <summary>
		/// Перегрузка суммы двух точек
		/// </summary>
		/// <param name="AddedValue">присоединяемая точка</param>
		/// <returns> Point2D </returns>
		public Point2D Sum(Point2D AddedValue)
		{
			return new Point2D(this._x + AddedValue._x,
							 this._y + AddedValue._y);
		}
		/// <summary>
		/// Перегрузка разности двух точек
		/// </summary>
		/// <param name="SubstractValue">вычитаемая точка</param>
		/// <returns> Point2D </returns>
		public Point2D Sub(Point2D SubstractValue)
		{
			return new Point2D(this._x - SubstractValue._x, this._y - SubstractValue._y);
		}
		/// <summary>
		/// Деление на число 
		/// </summary> 
		/// <param name="divide">делитель</param>
		/// <returns> Point2D </returns>
		public Point2D Div(float divide)
		{
			// Double division by zero throws nothing; the coordinates become infinite or NaN.
			return new Point2D((this._x) / divide,
							 (this._y) / divide);
		}
		/// <summary>
		/// Перегрузка умножения точки на множитель 
		/// </summary> 
		/// <param name="multiplier">множитель </param>
		/// <returns> Point2D</returns>
		public Point2D Mult(float multiplier)
		{
			return new Point2D(this._x * multiplier,
							 this._y * multiplier);
		}

		/// <summary>
		/// Перегрузка сравнения точек
		/// </summary>
		/// <param name="c1">первая точка</param>
		/// <param name="c2">вторая точка</param>
		/// <returns>true - если точки равны</returns>
		[Warning("Не использовать оператор при работе с словарями!")]
		public static bool operator ==(Point2D c1, Point2D c2)
		{
			// A null operand equals only another null, so the coordinate reads below run only when
			// both are non-null.
			if (ReferenceEquals(c1, null) || ReferenceEquals(c2, null))
			{
				return ReferenceEquals(c1, c2);
			}
			// Points match when every axis differs by at most INV_FACTOR (0.0001), so the relation
			// is not transitive: 0 and 0.00008 match, 0.00008 and 0.00016 match, but 0 and 0.00016
			// do not.
			return (Math.Abs(c1._x - c2._x) <= INV_FACTOR &&
					Math.Abs(c1._y - c2._y) <= INV_FACTOR);
		}
		/// <summary>
		/// Перегрузка операции сравнения
		/// </summary>
		public static bool operator !=(Point2D p1, Point2D p2)
		{
			return !(p1 == p2);
		}
		/// <summary>
		/// Вычисление суммы квадратов координат
		/// </summary>
		/// <returns>величина - квадрат длины вектора</returns>
		public double GetSquareSumCoords()
		{
			return (_x * _x + _y * _y);                        
		}

	}
}
