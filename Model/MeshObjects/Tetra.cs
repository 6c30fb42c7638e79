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
	[Geometry.Attribute.Warning("Не использовать в решателе. Вместо него применять Tetra_c")]
	public class Tetra : Element3D
	{
		/// <summary>
		/// Linear tetrahedron written in four barycentric coordinates l1..l4, with l4 taken as the
		/// dependent one in the derivatives.
		/// </summary>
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
					// Index is the first argument and the weight the second; the 1/6 here is the
					// volume of the reference tetrahedron.
					var intPoint = CreateIntegrationPoint(0, 			1.0 / 6, 1.0 / 4, 1.0 / 4, 1.0 / 4, 1.0 / 4);
					intPoints.Add(intPoint);
				}
				else
				{
					// Four-point rule: each point has one coordinate a and three b, with a + 3b ≈
					// 1, so the four coordinates add to one.
					var a = 0.5854102;
					var b = 0.1381966;
					// Weights of 1/24 add to 1/6, the volume of the reference tetrahedron.
					var intPoint = CreateIntegrationPoint(0, 					1.0 / 24, a, b, b, b);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(1,  						1.0 / 24, b, a, b, b);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(2,  						1.0 / 24, b, b, a, b);
					intPoints.Add(intPoint);
					intPoint = CreateIntegrationPoint(3,  						1.0 / 24, b, b, b, a);
					intPoints.Add(intPoint);
				}
			}
		}

		public override ElementKind ElementKind { get; } = ElementKind.Тетра;

		public Tetra(int number, Node[] nodes) : base(number, nodes)
		{
			if (nodes.Length < 4)
				throw new Exception($"Коллличество узлов в элементе {ElementKind} {number} должно быть не меньше 4");
			surfaces.Add(new ElementSurface(number, 0, new Node[3] { nodes[2], nodes[1], nodes[0] }));
			surfaces.Add(new ElementSurface(number, 1, new Node[3] { nodes[1], nodes[3], nodes[0] }));
			surfaces.Add(new ElementSurface(number, 2, new Node[3] { nodes[2], nodes[3], nodes[1] }));
			surfaces.Add(new ElementSurface(number, 3, new Node[3] { nodes[3], nodes[2], nodes[0]}));
			Level = 1;
		}


		public Tetra(int number, Node[] nodes, int level) : this(number, nodes)
		{
			Level = level;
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

		/// <summary>
		/// Hides the base helper by signature; Index records where the point lies in the rule.
		/// </summary>
		public IntegralPoint CreateIntegrationPoint(int index, double w, double l1, double l2, double l3, double l4)
		{
			var intPoint = new IntegralPoint();
			intPoint.AddCoordinate("l1", l1);
			intPoint.AddCoordinate("l2", l2);
			intPoint.AddCoordinate("l3", l3);
			intPoint.AddCoordinate("l4", l4);
			intPoint.Weigt = w;
			intPoint.Index = index;
			intPoint.Jacobi = CalcJacobi(intPoint);
			return intPoint;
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

		public override double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint)
		{
			// Constant derivatives by l1, l2, l3, with l4 = 1 - l1 - l2 - l3, so the Jacobian does
			// not depend on the point.
			var ret = new double[3, 4] {{ 1, 0, 0,-1 },
										{ 0, 1, 0, -1 },
										{ 0, 0, 1 , -1 }};
			return ret;
		}

		public override double[] GetFormFunctions(IIntegralPoint intPoint)
		{
			var ret = new double[4] { intPoint["l1"], intPoint["l2"], intPoint["l3"], intPoint["l4"]};
			return ret;
		}

		public override IEnumerable<IntegralPoint> CreateIntegrationPoints(int level)
		{
			if (level == 1)
				yield return CreateIntegrationPoint(0, 1.0 / 6, 1.0 / 4, 1.0 / 4, 1.0 / 4, 1.0 / 4);
			else
			{
				var a = 0.5854102;
				var b = 0.1381966;
				yield return CreateIntegrationPoint(0, 1.0/24,a,b,b,b);
				yield return CreateIntegrationPoint(1, 1.0/24, b, a, b, b);
				yield return CreateIntegrationPoint(2, 1.0/24, b, b, a, b);
				yield return CreateIntegrationPoint(3, 1.0/24, b, b, b, a);
			}
		}



	}

}
