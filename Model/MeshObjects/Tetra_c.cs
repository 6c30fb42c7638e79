using System;
using System.Collections.Generic;

using MathNet.Numerics.LinearAlgebra;

using Model.Interfaces.IntegralObject;
using Model.Interfaces.MeshObjects;

namespace Model.MeshObjects
{
	/// <summary>
	/// Тетраэдр
	/// </summary>
	public class Tetra_c : Element3D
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
					// Weight 1/6 is the reference volume, so CalcVolume returns the true volume of
					// a straight-sided element.
					var intPoint = CreateIntegrationPoint(1.0 / 6, 1.0 / 4, 1.0 / 4, 1.0 / 4);
					intPoints.Add(intPoint);
				}
				else
				{
					// Four points with weights of 1/24 that add to 1/6; the fourth point (b, b, b)
					// is the one where the dependent coordinate equals a.
					var a = 0.5854102;
					var b = 0.1381966;
					var intPoint = CreateIntegrationPoint(1.0 / 24, a, b, b);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1.0 / 24, b, a, b);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1.0 / 24, b, b, a);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1.0 / 24, b, b, b);
					intPoints.Add(intPoint);

				}
			}
		}

		public override ElementKind ElementKind { get; } = ElementKind.Тетра;

		public Tetra_c(int number, Node[] nodes) : base(number, nodes)
		{
			if (nodes.Length < 4)
				throw new Exception($"Коллличество узлов в элементе {ElementKind} {number} должно быть не меньше 4");
			surfaces.Add(new ElementSurface(number, 0, new Node[3] { nodes[0], nodes[1], nodes[2] }));
			surfaces.Add(new ElementSurface(number, 1, new Node[3] { nodes[0], nodes[3], nodes[1] }));
			surfaces.Add(new ElementSurface(number, 2, new Node[3] { nodes[1], nodes[3], nodes[2] }));
			surfaces.Add(new ElementSurface(number, 3, new Node[3] { nodes[0], nodes[2], nodes[3] }));
			Level = 1;
			// In a tetrahedron every node shares an edge with every other node.
			IncidentMatrix = new int[4][];
			IncidentMatrix[0] = new int[] { 1, 2, 3 };
			IncidentMatrix[1] = new int[] { 0, 2, 3 };
			IncidentMatrix[2] = new int[] { 0, 1, 3 };
			IncidentMatrix[3] = new int[] { 0, 1, 2 };
		}


		public Tetra_c(int number, Node[] nodes, int level) : this(number, nodes)
		{
			Level = level;
		}


		public override Matrix<double> CalcJacobi(IIntegralPoint intPoint)
		{
			double[,] ar = GetDerivativesFormFunctions(intPoint);
			Matrix<double> diffs = Matrix<double>.Build.DenseOfArray(ar);


			var Coordinates = Matrix<double>.Build.Dense(4, 3);
			for (int i = 0; i < 4; i++)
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
				volume += Math.Abs(integralPoint.Jacobi.Determinant()) * intPoints[i].Weigt;
				i++;
			}
			return volume;
		}

		public override double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint)
		{
			// The constant gradient of node 0 is (-1, -1, -1), because its shape function is 1 -
			// ksi - eta - dze.
			var ret = new double[3, 4] {{ -1, 1, 0, 0 },
										{ -1, 0, 1, 0 },
										{ -1, 0 , 0, 1 } };
			return ret;
		}

		public override double[] GetFormFunctions(IIntegralPoint intPoint)
		{
			double ksi = intPoint["ksi"];
			double eta = intPoint["eta"];
			double dze = intPoint["dze"];
			// The origin node's function goes first in the result.
			double origin = 1 - ksi - eta - dze;

			var ret = new double[4] { origin, ksi, eta, dze };
			return ret;
		}

		public override IEnumerable<IntegralPoint> CreateIntegrationPoints(int level)
		{
			if (level == 1)
				yield return CreateIntegrationPoint(1.0 / 6, 1.0 / 4, 1.0 / 4, 1.0 / 4);
			else
			{
				var a = 0.5854102;
				var b = 0.1381966;
				yield return CreateIntegrationPoint(1.0 / 24, a, b, b);
				yield return CreateIntegrationPoint(1.0 / 24, b, a, b);
				yield return CreateIntegrationPoint(1.0 / 24, b, b, a);
				yield return CreateIntegrationPoint(1.0 / 24, b, b, b);
			}
		}
	}

}
