using System;
using System.Collections.Generic;

using MathNet.Numerics.LinearAlgebra;

using Model.Interfaces.IntegralObject;
using Model.Interfaces.MeshObjects;

namespace Model.MeshObjects
{
	/// <summary>
	/// Six-node prism: a triangle in (ksi, eta) swept along dze in [-1, 1]; nodes 0-2 sit at dze =
	/// -1 and nodes 3-5 at dze = +1.
	/// </summary>
	public class Penta : Element3D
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
				// Points are rebuilt on every set, so Level reads back as 1 only when exactly one
				// point exists; any value other than 1 gives two points.
				intPoints.Clear();
				if (value == 1)
				{
					var intPoint = CreateIntegrationPoint(1.0, 0.3333, 0.3333, 0);
					intPoints.Add(intPoint);
				}
				else
				{
					// Two points along dze at about ±1/√3, each with half the weight of the
					// one-point rule, so both rules weigh the same total of 1.0.
					var intPoint = CreateIntegrationPoint(1.0 / 2, 0.3333, 0.3333, -0.5774);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1.0 / 2, 0.3333, 0.3333, 0.5774);
					intPoints.Add(intPoint);
				}
			}
		}

		public override ElementKind ElementKind { get; } = ElementKind.Пента;

		public Penta(int number, Node[] nodes) : base(number, nodes)
		{
			if (nodes.Length < 6)
				throw new Exception($"Коллличество узлов в элементе {ElementKind} {number} должно быть не меньше 6");
			// Faces 0 and 1 are the triangular ends, faces 2 to 4 the quadrilateral sides; the
			// node order within each face fixes its orientation.
			surfaces.Add(new ElementSurface(number, 0, new Node[3] { nodes[2], nodes[1], nodes[0] }));
			surfaces.Add(new ElementSurface(number, 1, new Node[3] { nodes[4], nodes[5], nodes[3] }));
			surfaces.Add(new ElementSurface(number, 2, new Node[4] { nodes[3], nodes[5], nodes[2], nodes[0] }));
			surfaces.Add(new ElementSurface(number, 3, new Node[4] { nodes[1], nodes[4], nodes[3], nodes[0] }));
			surfaces.Add(new ElementSurface(number, 4, new Node[4] { nodes[2], nodes[5], nodes[4], nodes[1] }));
			Level = 1;
			// Row i lists the nodes joined to node i by an edge: two in its own triangle and the
			// matching node in the other triangle.
			IncidentMatrix = new int[6][];
			IncidentMatrix[0] = new int[] { 1, 2, 3 };
			IncidentMatrix[1] = new int[] { 0, 2, 4 };
			IncidentMatrix[2] = new int[] { 0, 1, 5 };
			IncidentMatrix[3] = new int[] { 0, 4, 5 };
			IncidentMatrix[4] = new int[] { 1, 3, 5 };
			IncidentMatrix[5] = new int[] { 2, 3, 4 };
		}

		public Penta(int number, Node[] nodes, int level) : this(number, nodes)
		{
			Level = level;
		}

		public override Matrix<double> CalcJacobi(IIntegralPoint intPoint)
		{
			double[,] ar = GetDerivativesFormFunctions(intPoint);
			Matrix<double> diffs = Matrix<double>.Build.DenseOfArray(ar);


			var Coordinates = Matrix<double>.Build.Dense(6, 3);
			// Coordinates has six rows, so more than six nodes would overflow it.
			for (int i = 0; i < nodes.Count; i++)
			{
				Coordinates[i, 0] = nodes[i].Position._x;
				Coordinates[i, 1] = nodes[i].Position._y;
				Coordinates[i, 2] = nodes[i].Position._z;
			}
			var jacobi = diffs * Coordinates;
			return jacobi;
		}

		public override double CalcVolume()
		{
			double volume = 0;
			int i = 0;
			foreach (var integralPoint in GetIntegralPoints())
			{
				// Weights are read from intPoints by position, so GetIntegralPoints must yield
				// points in the same order and number.
				volume += Math.Abs(integralPoint.Jacobi.Determinant()) * intPoints[i].Weigt;
				i++;
			}
			return volume;
		}

		public override double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint)
		{
			double eta = intPoint["eta"];
			double ksi = intPoint["ksi"];
			double dze = intPoint["dze"];
			// Rows hold derivatives by ksi, eta and dze, matching the order of nodes in
			// GetFormFunctions.
			var ret = new double[3, 6] {{-(1.0-dze)/2,(1.0-dze)/2,0,-(1.0+dze)/2,(1.0+dze)/2,0},
										{-(1.0-dze)/2,0,(1.0-dze)/2,-(1.0+dze)/2,0,(1.0+dze)/2},
										{-(1.0-ksi-eta)/2,-ksi/2,-eta/2,(1.0-ksi-eta)/2,ksi/2,eta/2}};
			return ret;
		}

		public override double[] GetFormFunctions(IIntegralPoint intPoint)
		{
			double eta = intPoint["eta"];
			double ksi = intPoint["ksi"];
			double dze = intPoint["dze"];
			var ret = new double[6] { (1 - ksi - eta) * (1 - dze) / 2,
				ksi*(1-dze)/2,
				eta * (1-dze) / 2,
				(1- ksi - eta) * (1+dze) / 2,
				ksi * (1+dze) / 2,
				eta * (1+dze) / 2,
				};
			return ret;
		}

		public override IEnumerable<IntegralPoint> CreateIntegrationPoints(int level)
		{
			if (level == 1)
				yield return CreateIntegrationPoint(1.0, 0.3333, 0.3333, 0);
			else
			{
				yield return CreateIntegrationPoint(1.0 / 2, 0.3333, 0.3333, -0.5774);
				yield return CreateIntegrationPoint(1.0 / 2, 0.3333, 0.3333, 0.5774);
			}
		}



	}
}
