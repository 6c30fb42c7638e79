/*
 * Base for planar elements placed in 3D space. Besides the node list, it keeps a single
 * ElementSurface over the same nodes, so a 2D element has exactly one side and one normal. At
 * construction it builds a 3x3 matrix of directions from the first, second and last node and
 * stores the inverse of that matrix as TransitionMatrix. Replacing a node through the indexer is
 * mirrored into the surface.
 */
using Geometry;
using Geometry.Extensions;
using Geometry.Interfaces;
using MathNet.Numerics.LinearAlgebra;
using Model.Interfaces;
using Model.Interfaces.IntegralObject;
using Model.Interfaces.MeshObjects;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Model.MeshObjects;

public abstract class Element2D : Element, IElement2D
{
    public Element2D(int number, Node[] nodes) : base(number, nodes)
    {
        Dim = 2;
        Color = Color.FromArgb(0, 0, 255);

        // The surface receives the constructor's array itself, not the element's node list.
        surface = new ElementSurface(number, 0, nodes);
        var t = CalcTransitionMatrix(GetCoordinates().ToArray());
        var m = Matrix<double>.Build.DenseOfArray(t).Inverse();
        TransitionMatrix= m;
    }

    protected ElementSurface surface;

    public abstract double CalcSquare();
    public override ObjType ObjType { get; } = ObjType.Элемент2D;
    #region Transition Matrix
    public override Node this[int nodeInd]
    {
        get
        {
            return base[nodeInd];
        }
        set
        {
            var old = base[nodeInd];
            base[nodeInd] = value;

            // A result of -1 means the old node is not in the surface, so nothing there is
            // replaced.
            int ind = surface.GetVertexIndex(old);
            if (ind != -1)
            {
                surface[ind] = value;
            }
        }
    }
    /// <summary>
    /// The columns come from three vectors. a1 is the edge from the first to the second point. c1 =
    /// a1 × b1 is perpendicular to the element's plane. d1 = a1 × c1 lies in the plane, is
    /// perpendicular to a1, and is used negated. For (0,0,0), (1,0,0) and a last point (0,1,0): a1
    /// = (1,0,0), c1 = (0,0,1) and d1 = (0,-1,0), so the columns lie along x, y and z. Collinear
    /// points make c1 and d1 zero vectors.
    /// </summary>
    public double[,] CalcTransitionMatrix(IPoint3D[] points)
    {
        IPoint3D a = points[0];
        IPoint3D b = points[1];
        IPoint3D c = points.Last();
        var a1 = new Point3D(b._x - a._x, b._y - a._y, b._z - a._z);
        var b1 = new Point3D(c._x - a._x, c._y - a._y, c._z - a._z);
        var c1 = Vector.CrossProd(a1, b1);
        var d1 = Vector.CrossProd(a1, c1);

        double[,] t = { { Vector.GetVectorNorm(a1)._x, -Vector.GetVectorNorm(d1)._x, Vector.GetVectorNorm(c1)._x },
            { Vector.GetVectorNorm(a1)._y, -Vector.GetVectorNorm(d1)._y, Vector.GetVectorNorm(c1)._y},
            { Vector.GetVectorNorm(a1)._z, -Vector.GetVectorNorm(d1)._z, Vector.GetVectorNorm(c1)._z } };
        return t;
    }
    public Element2D(int number, Node[] nodes, int intPoints) : this(number, nodes)
    {
    }

    public int NumberOfSides { get => 1; }
    public Matrix<double> TransitionMatrix { get; set; }
    #endregion
    #region IModelObject
    public override Point3D CalcCentr()
    {
        var res = new Point3D();
        foreach (Node node in GetVertexes())
        {
            res = res.Sum(node.Position);
        }
        // Takes the arithmetic mean of the node positions.
        return res.Div(NumberOfPoints);
    }
    #endregion
    public IEnumerable<Point3D> GetSurfacesNormals()
    {
        yield return surface.CalcNormal();
    }
    public IEnumerable<ElementSurface> GetSurfaces()
    {
        yield return surface;
    }
    /// <summary>
    /// The coordinates must be added before CalcJacobi runs, because the subclass reads them from
    /// the point by name.
    /// </summary>
    public IntegralPoint CreateIntegrationPoint(double w, double ksi, double eta)
    {
        var ip = new IntegralPoint();
        ip.AddCoordinate("ksi", ksi);
        ip.AddCoordinate("eta", eta);
        ip.Weigt = w;
        ip.Jacobi = CalcJacobi(ip);
        return ip;
    }
}
