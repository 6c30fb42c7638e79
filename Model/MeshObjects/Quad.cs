using System;
using System.Collections.Generic;

using MathNet.Numerics.LinearAlgebra;

using Model.Interfaces.IntegralObject;
using Model.Interfaces.MeshObjects;

namespace Model.MeshObjects
{
	public class Quad : Element2D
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
					// One point at the centre with weight 4, the area of the reference square.
					var intPoint = CreateIntegrationPoint(4, 0, 0);
					intPoints.Add(intPoint);
				}
				else
				{
					// 2×2 Gauss rule at ±√3/3 ≈ ±0.577, each of weight 1; the weights again add up
					// to 4.
					double coordinate = Math.Sqrt(3.0) / 3;
					var intPoint = CreateIntegrationPoint(1, -coordinate, -coordinate);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1, coordinate, -coordinate);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1, coordinate, coordinate);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1, -coordinate, coordinate);
					intPoints.Add(intPoint);
				}
			}
		}
		public override ElementKind ElementKind { get; } = ElementKind.Квадрат;

		public Quad(int number, params Node[] nodes) : base(number, nodes)
		{
			if (nodes.Length < 4)
				throw new Exception($"Коллличество узлов в элементе {ElementKind} {number} должно быть не меньше 4");
			Level = 1;
			// Each corner is joined to its two neighbours along the edges; the diagonals are not
			// listed.
			IncidentMatrix = new int[4][];
			IncidentMatrix[0] = new int[] { 1, 3 };
			IncidentMatrix[1] = new int[] { 0, 2 };
			IncidentMatrix[2] = new int[] { 1, 3 };
			IncidentMatrix[3] = new int[] { 0, 2 };
		}

		public Quad(int number, Node[] nodes, int level) : this(number, nodes)
		{
			Level = level;
		}

		public override IEnumerable<IntegralPoint> CreateIntegrationPoints(int level)
		{
			if (level == 1)
			{
				yield return CreateIntegrationPoint(4, 0, 0);
			}
			else
			{
				double coordinate = Math.Sqrt(3.0) / 3;
				yield return CreateIntegrationPoint(1, -coordinate, -coordinate);
				yield return CreateIntegrationPoint(1, coordinate, -coordinate);
				yield return CreateIntegrationPoint(1, coordinate, coordinate);
				yield return CreateIntegrationPoint(1, -coordinate, coordinate);
			}
		}


		public override double CalcSquare()
		{
			double square = 0;
			int i = 0;

			foreach (var integralPoint in GetIntegralPoints())
			{
				// Weights are matched to GetIntegralPoints by position, so both must list points
				// in the same order.
				square += Math.Abs(integralPoint.Jacobi.Determinant()) * intPoints[i].Weigt;
				i++;
			}
			return square;
		}


		public override Matrix<double> CalcJacobi(IIntegralPoint intPoint)
		{
			double[,] ar = GetDerivativesFormFunctions(intPoint);
			Matrix<double> diffs = Matrix<double>.Build.DenseOfArray(ar);


			// Coordinates has four rows; only x and y are used, so z plays no part in the area.
			var Coordinates = Matrix<double>.Build.Dense(4, 2);
			for (int i = 0; i < nodes.Count; i++)
			{
				Coordinates[i, 0] = nodes[i].Position._x;
				Coordinates[i, 1] = nodes[i].Position._y;
			}
			var jacobi = diffs * Coordinates;
			return jacobi;
		}

		public override double[] GetFormFunctions(IIntegralPoint intPoint)
		{
			double ksi = intPoint["ksi"];
			double eta = intPoint["eta"];
			var ret = new double[] { (1 - ksi) * (1 - eta) / 4, (1 + ksi) * (1 - eta) / 4, (1 + ksi) * (1 + eta) / 4, (1 - ksi) * (1 + eta) / 4 };
			return ret;
		}

		public override double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint)
		{
			double eta = intPoint["eta"];
			double ksi = intPoint["ksi"];
			// Row 0 holds derivatives by ksi and row 1 by eta, in node order 0 to 3.
			var ret = new double[2, 4] { { -(1 - eta) / 4, (1 - eta) / 4, (1 + eta) / 4, -(1 + eta) / 4 }, { -(1 - ksi) / 4, -(1 + ksi) / 4, (1 + ksi) / 4, (1 - ksi) / 4 } };
			return ret;
		}

	}
}
