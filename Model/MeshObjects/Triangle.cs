using System;
using System.Collections.Generic;

using MathNet.Numerics.LinearAlgebra;

using Model.Interfaces.IntegralObject;
using Model.Interfaces.MeshObjects;


namespace Model.MeshObjects
{
	/// <summary>
	/// Треугольник
	/// </summary>
	[Geometry.Attribute.WarningAttribute("Вместо этого класса лучше использовать Triangle_c")]
	public class Triangle : Element2D
	{
		public override int Level
		{
			get
			{
				if (intPoints.Count == 1)
					return 1;
				else
					return 2;
			}

			set
			{
				intPoints.Clear();
				// Barycentric triangle; the weight 1/2 is the area of the reference triangle.
				if (value == 1)
				{
					var intPoint = CreateIntegrationPoint(1.0 / 2, 1.0 / 3, 1.0 / 3, 1.0 / 3);
					intPoints.Add(intPoint);
				}
				else
				{
					// Three edge-midpoint points with weights 1/6 that add to 1/2.
					var intPoint = CreateIntegrationPoint(1.0 / 6, 1.0 / 2, 0, 1.0 / 2);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1.0 / 6, 1.0 / 2, 1.0 / 2, 0);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1.0 / 6, 0, 1.0 / 2, 1.0 / 2);
					intPoints.Add(intPoint);
				}
			}
		}


		public override ElementKind ElementKind { get; } = ElementKind.Треугольник;

		/// <summary>
		/// No surfaces and no IncidentMatrix are set up here, unlike Triangle_c.
		/// </summary>
		public Triangle(int number, Node[] nodes) : base(number, nodes)
		{
			if (nodes.Length < 3)
				throw new Exception($"Коллличество узлов в элементе {ElementKind} {number} должно быть не меньше 3");
			Level = 1;
		}

		public Triangle(int number, Node[] nodes, int level) : this(number, nodes)
		{
			Level = level;
		}

		public override double CalcSquare()
		{
			double square = 0;
			int i = 0;

			foreach (var integralPoint in GetIntegralPoints())
			{
				square += Math.Abs(integralPoint.Jacobi.Determinant()) * intPoints[i].Weigt;
				i++;
			}
			return square;
		}

		public override Matrix<double> CalcJacobi(IIntegralPoint intPoint)
		{
			double[,] ar = GetDerivativesFormFunctions(intPoint);
			Matrix<double> diffs = Matrix<double>.Build.DenseOfArray(ar);


			// Coordinates has three rows; z is ignored.
			var Coordinates = Matrix<double>.Build.Dense(3, 2);
			for (int i = 0; i < nodes.Count; i++)
			{
				Coordinates[i, 0] = nodes[i].Position._x;
				Coordinates[i, 1] = nodes[i].Position._y;
			}
			var jacobi = diffs * Coordinates;
			return jacobi;
		}

		public override double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint)
		{
			// l3 is dependent (1 - l1 - l2), which gives -1 in the last column.
			var ret = new double[2, 3] { { 1, 0 , -1},
                                         {0, 1, -1}};
			return ret;
		}

		public override double[] GetFormFunctions(IIntegralPoint intPoint)
		{
			var ret = new double[3] { intPoint["l1"], intPoint["l2"], intPoint["l3"] };
			return ret;
		}

		public IntegralPoint CreateIntegrationPoint(double w, double l1, double l2, double l3)
		{
			var intPoint = new IntegralPoint();
			intPoint.AddCoordinate("l1", l1);
			intPoint.AddCoordinate("l2", l2);
			intPoint.AddCoordinate("l3", l3);
			intPoint.Weigt = w;
			intPoint.Jacobi = CalcJacobi(intPoint);
			return intPoint;
		}

		public override IEnumerable<IntegralPoint> CreateIntegrationPoints(int level)
		{
			if (level == 1)
				yield return CreateIntegrationPoint(1.0 / 2, 1.0 / 3, 1.0 / 3, 1.0 / 3);
			else
			{
				yield return CreateIntegrationPoint(1.0 / 6, 1.0 / 2, 0, 1.0 / 2);
				yield return CreateIntegrationPoint(1.0 / 6, 1.0 / 2, 1.0 / 2, 0);
				yield return CreateIntegrationPoint(1.0 / 6, 0, 1.0 / 2, 1.0 / 2);
			}
		}


	}
}
