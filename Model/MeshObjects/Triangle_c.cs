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
	public class Triangle_c : Element2D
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
				if (value == 1)
				{
					// One centroid point with weight 1/2, the area of the reference triangle, so
					// CalcSquare gives the exact area.
					var intPoint = CreateIntegrationPoint(1.0 / 2, 1.0 /3, 1.0/3);
					intPoints.Add(intPoint);
				}
				else
				{
					// Edge midpoints in (ksi, eta), each weighted 1/6, adding to 1/2.
					var intPoint = CreateIntegrationPoint(1.0 / 6, 1.0 / 2, 0);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1.0 / 6, 0, 1.0 / 2);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1.0 / 6, 1.0 / 2, 1.0 / 2);
					intPoints.Add(intPoint);
				}
			}
		}

		public Triangle_c(int number, params Node[] nodes) : base(number, nodes)
		{
			if (nodes.Length < 3)
				throw new Exception($"Коллличество узлов в элементе {ElementKind} {number} должно быть не меньше 3");
			Level = 1;
			// Every vertex of a triangle is joined to the other two.
			IncidentMatrix = new int[3][];
			IncidentMatrix[0] = new int[] { 1 , 2 };
			IncidentMatrix[1] = new int[] { 0 , 2 };
			IncidentMatrix[2] = new int[] { 0 , 1 };
		}

		public Triangle_c(int number, Node[] nodes, int level) : this(number, nodes)
		{
			Level = level;
		}

		public override IEnumerable<IntegralPoint> CreateIntegrationPoints(int level)
		{
			if (level == 1)
				yield return CreateIntegrationPoint(1.0 / 2, 1.0 / 3, 1.0 / 3);
			else
			{
				yield return CreateIntegrationPoint(1.0 / 6, 1.0 / 2, 0);
				yield return CreateIntegrationPoint(1.0 / 6, 0, 1.0 / 2);
				yield return CreateIntegrationPoint(1.0 / 6, 1.0 / 2, 1.0 / 2);
			}
		}

		public override ElementKind ElementKind { get { return ElementKind.Треугольник; } }

        public override Matrix<double> CalcJacobi(IIntegralPoint intPoint)
		{
			double[,] ar = GetDerivativesFormFunctions(intPoint);
			Matrix<double> diffs = Matrix<double>.Build.DenseOfArray(ar);


			// Three rows; only x and y are read, so more than three nodes would overflow.
			var Coordinates = Matrix<double>.Build.Dense(3, 2);
			for (int i = 0; i < nodes.Count; i++)
			{
				Coordinates[i, 0] = nodes[i].Position._x;
				Coordinates[i, 1] = nodes[i].Position._y;
			}
			var jacobi = diffs * Coordinates;
			return jacobi;
		}

		public override double CalcSquare()
		{
			double square = 0;
			int i = 0;

			foreach (var integralPoint in GetIntegralPoints())
			{
				// Weights are taken from intPoints by position, matching the order of
				// GetIntegralPoints.
				square += Math.Abs(integralPoint.Jacobi.Determinant()) * intPoints[i].Weigt;
				i++;
			}
			return square;
		}

		public override double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint)
		{
			// Constant gradients: node 0 has (-1, -1) because its shape function is 1 - ksi - eta.
			var ret = new double[2, 3] { { -1, 1, 0 },
                                         { -1,0,1 } };
			return ret;
		}

		public override double[] GetFormFunctions(IIntegralPoint intPoint)
		{
			double ksi = intPoint["ksi"];
			double eta = intPoint["eta"];
			var ret = new double[3] { 1-ksi-eta, ksi, eta };
			return ret;
		}
	}
}
