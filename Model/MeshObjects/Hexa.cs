/*
 * An eight-node hexahedral element with trilinear shape functions in the local coordinates ksi,
 * eta and dze, with its corners at ±1. The constructor builds six quadrilateral faces and an edge
 * table from the node order, then sets Level, which fills the stored integration points. Each
 * point's Jacobian is computed when the point is created, so CalcVolume only sums stored values.
 * The Jacobian is the 3x8 derivative table multiplied by the 8x3 table of node coordinates.
 */
using Model.Interfaces.IntegralObject;
using Model.Interfaces.MeshObjects;
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Model.MeshObjects;

public class Hexa : Element3D
{
    #region IElement

    /// <summary>
    /// Row r of the 3x3 result holds the derivatives of x, y and z with respect to ksi, eta and dze
    /// in turn. For a unit cube numbered in shape-function order, each diagonal entry is 0.5 and
    /// every other entry is 0.
    /// </summary>
    public override MathNet.Numerics.LinearAlgebra.Matrix<double> CalcJacobi(IIntegralPoint intPoint)
    {
        var dn = GetDerivativesFormFunctions(intPoint);
        var dm = Matrix<double>.Build.DenseOfArray(dn);
        // The coordinate table is sized for exactly eight nodes.
        var points = Matrix<double>.Build.Dense(8, 3);

        for (int i = 0; i < nodes.Count; i++)
        {
            points[i, 0] = nodes[i].Position._x;
            points[i, 1] = nodes[i].Position._y;
            points[i, 2] = nodes[i].Position._z;
        }

        return dm.Multiply(points);
    }

    /// <summary>
    /// Row 0 holds each shape function's derivative by ksi, row 1 by eta, and row 2 by dze. Column
    /// k belongs to node k.
    /// </summary>
    public override double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint)
    {
        var eta = intPoint["eta"];
        var ksi = intPoint["ksi"];
        var dze = intPoint["dze"];

        var x = new double[,] {
            {-(1-eta)*(1-dze)/8, (1-eta)*(1-dze)/8, (1+eta)*(1-dze)/8, -(1+eta)*(1-dze)/8,
                -(1-eta)*(1+dze)/8, (1-eta)*(1+dze)/8, (1+eta)*(1+dze)/8, -(1+eta)*(1+dze)/8},
            {-(1-ksi)*(1-dze)/8, -(1+ksi)*(1-dze)/8, (1+ksi)*(1-dze)/8, (1-ksi)*(1-dze)/8,
                -(1-ksi)*(1+dze)/8, -(1+ksi)*(1+dze)/8, (1+ksi)*(1+dze)/8, (1-ksi)*(1+dze)/8},
            {-(1-ksi)*(1-eta)/8, -(1+ksi)*(1-eta)/8, -(1+ksi)*(1+eta)/8, -(1-ksi)*(1+eta)/8,
                (1-ksi)*(1-eta)/8, (1+ksi)*(1-eta)/8, (1+ksi)*(1+eta)/8, (1-ksi)*(1+eta)/8} };
        return x;
    }

    /// <summary>
    /// Node k's function equals 1 at its own corner and 0 at the other corners. Node 0 sits at
    /// (-1,-1,-1), 1 at (1,-1,-1), 2 at (1,1,-1) and 3 at (-1,1,-1); nodes 4 to 7 repeat this at
    /// dze = 1. At the centre every value is 1/8.
    /// </summary>
    public override double[] GetFormFunctions(IIntegralPoint intPoint)
    {
        var eta = intPoint["eta"];
        var ksi = intPoint["ksi"];
        var dze = intPoint["dze"];

        var x = new double[] { (1 - ksi) * (1 - eta) * (1 - dze)/8, (1 + ksi) * (1 - eta) * (1 - dze)/8, (1 + ksi) * (1 + eta) * (1 - dze)/8, (1 - ksi) * (1 + eta) * (1 - dze)/8,
            (1 - ksi) * (1 - eta) * (1 + dze)/8, (1 + ksi) * (1 - eta) * (1 + dze)/8, (1 + ksi) * (1 + eta) * (1 + dze)/8,(1 - ksi) * (1 + eta) * (1 + dze)/8 };
        return x;
    }
    #endregion
    /// <summary>
    /// Sums |det J| times the weight over the stored points; indexing into intPoints follows the
    /// same order as GetIntegralPoints. The weights total 8 at both levels, so the unit cube gives
    /// 0.125 × 8 = 1.
    /// </summary>
    public override double CalcVolume()
    {
        double vol = 0;
        int i = 0;
        foreach (var ip in GetIntegralPoints())
        {
            vol += Math.Abs(ip.Jacobi.Determinant()) * intPoints[i].Weigt;
            i++;
        }
        return vol;
    }

    public override ElementKind ElementKind { get; } = ElementKind.Гекса;
    /// <summary>
    /// The getter reports 1 only for exactly one stored point and 2 for any other count. The setter
    /// treats every value other than 1 as the eight-point rule.
    /// </summary>
    public override int Level
    {
        get
        {
            if (intPoints.Count() == 1)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }
        set
        {
            // Clearing first keeps the count at exactly 1 or 8, which the getter relies on.
            intPoints.Clear();
            if (value == 1)
            {
                IntegralPoint ip = CreateIntegrationPoint(8, 0d, 0d, 0d);
                intPoints.Add(ip);
            }
            else
            {
                IntegralPoint ip = CreateIntegrationPoint(1, 0.5774, 0.5774, 0.5774);
                intPoints.Add(ip);
                IntegralPoint ip2 = CreateIntegrationPoint(1, 0.5774, 0.5774, -0.5774);
                intPoints.Add(ip2);
                IntegralPoint ip3 = CreateIntegrationPoint(1, 0.5774, -0.5774, 0.5774);
                intPoints.Add(ip3);
                IntegralPoint ip4 = CreateIntegrationPoint(1, 0.5774, -0.5774, -0.5774);
                intPoints.Add(ip4);
                IntegralPoint ip5 = CreateIntegrationPoint(1, -0.5774, 0.5774, 0.5774);
                intPoints.Add(ip5);
                IntegralPoint ip6 = CreateIntegrationPoint(1, -0.5774, 0.5774, -0.5774);
                intPoints.Add(ip6);
                IntegralPoint ip7 = CreateIntegrationPoint(1, -0.5774, -0.5774, 0.5774);
                intPoints.Add(ip7);
                IntegralPoint ip8 = CreateIntegrationPoint(1, -0.5774, -0.5774, -0.5774);
                intPoints.Add(ip8);
            }
        }
    }
    public Hexa(int number, Node[] nodes) : base(number, nodes)
    {
        if (nodes.Length < 8)
        {
            throw new Exception($"Коллличество узлов в элементе {ElementKind} {number} должно быть не меньше 8");
        }
        // Each face lists its nodes so that, for a unit cube in shape-function order, CalcNormal
        // points out of the element. Face 0 gives (0,0,-1), face 1 gives (0,0,1) and face 2 gives
        // (0,-1,0).
        surfaces.Add(new ElementSurface(number, 0, new Node[] { nodes[3], nodes[2], nodes[1], nodes[0] }));
        surfaces.Add(new ElementSurface(number, 1, new Node[] { nodes[5], nodes[6], nodes[7], nodes[4] }));
        surfaces.Add(new ElementSurface(number, 2, new Node[] { nodes[1], nodes[5], nodes[4], nodes[0] }));
        surfaces.Add(new ElementSurface(number, 3, new Node[] { nodes[6], nodes[2], nodes[3], nodes[7] }));
        surfaces.Add(new ElementSurface(number, 4, new Node[] { nodes[2], nodes[6], nodes[5], nodes[1] }));
        surfaces.Add(new ElementSurface(number, 5, new Node[] { nodes[3], nodes[0], nodes[4], nodes[7] }));
        // Runs after the faces exist, and computes the Jacobians from the nodes the base
        // constructor has already stored.
        Level = 1;

        // Row k lists the three nodes joined to node k by an edge; every link appears in both
        // nodes' rows.
        IncidentMatrix = new int[8][];
        IncidentMatrix[0] = new int[] { 1, 3, 4 };
        IncidentMatrix[1] = new int[] { 0, 2, 5 };
        IncidentMatrix[2] = new int[] { 1, 3, 6 };
        IncidentMatrix[3] = new int[] { 0, 2, 7 };
        IncidentMatrix[4] = new int[] { 0, 5, 7 };
        IncidentMatrix[5] = new int[] { 1, 4, 6 };
        IncidentMatrix[6] = new int[] { 2, 5, 7 };
        IncidentMatrix[7] = new int[] { 3, 4, 6 };
    }

    public Hexa(int number, Node[] nodes, int level) : this(number, nodes)
    {
        // The constructor this chains to has already built the one-point data, which this setter
        // replaces.
        Level = level;
    }



    /// <summary>
    /// Gives the same points as the Level setter, but builds them lazily and does not store them,
    /// so GetIntegralPoints and CalcVolume do not see them.
    /// </summary>
    public override IEnumerable<IntegralPoint> CreateIntegrationPoints(int level)
    {
        if (level == 1)
        {
            yield return CreateIntegrationPoint(8, 0d, 0d, 0d);
        }
        else
        {
            yield return CreateIntegrationPoint(1, 0.5774, 0.5774, 0.5774);
            yield return CreateIntegrationPoint(1, 0.5774, 0.5774, -0.5774);
            yield return CreateIntegrationPoint(1, 0.5774, -0.5774, 0.5774);
            yield return CreateIntegrationPoint(1, 0.5774, -0.5774, -0.5774);
            yield return CreateIntegrationPoint(1, -0.5774, 0.5774, 0.5774);
            yield return CreateIntegrationPoint(1, -0.5774, 0.5774, -0.5774);
            yield return CreateIntegrationPoint(1, -0.5774, -0.5774, 0.5774);
            yield return CreateIntegrationPoint(1, -0.5774, -0.5774, -0.5774);
        }
    }
}
