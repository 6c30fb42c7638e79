/*
 * Base for solid elements. Besides the node list, it keeps a list of ElementSurface faces that
 * subclasses fill in their constructors. Replacing a node through the indexer updates every face
 * that contains it, and visibility changes are pushed to all faces. The static helpers work on a
 * set of faces alone: BuildGraph turns them into node adjacency, GetMasterSurface picks a face by
 * node count, and SortNodes uses both to order nodes as a face followed by the node across an edge
 * from each of its vertices.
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

public abstract class Element3D : Element, IElement3D
{
    public Element3D(int number, Node[] nodes) : base(number, nodes)
    {
        Dim = 3;
        Color = Color.FromArgb(255, 125, 0);
    }

    protected List<ElementSurface> surfaces = new List<ElementSurface>();
    public abstract double CalcVolume();

    public override ObjType ObjType { get; } = ObjType.Элемент3D;
    #region Surface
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
            // A node may sit on several faces, so every face is checked. Faces that do not contain
            // it return -1 and are left unchanged.
            foreach (var s in surfaces)
            {
                int ind = s.GetVertexIndex(old);
                if (ind != -1)
                {
                    s[ind] = value;
                }
            }
        }
    }
    public override bool ViewState
    {
        get
        {
            return base.ViewState;
        }
        set
        {
            base.ViewState = value;
            foreach (var surface in surfaces)
            {
                surface.ViewState = value;
            }
        }
    }

    /// <summary>
    /// Counts the faces the subclass has added.
    /// </summary>
    public int NumberOfSides { get => surfaces.Count(); }
    #endregion
    #region IModelObject

    public override Point3D CalcCentr()
    {
        var res = new Point3D();
        foreach (Node node in nodes)
        {
            res = res.Sum(node.Position);
        }
        return res.Div(NumberOfPoints);
    }
    #endregion
    public IEnumerable<Point3D> GetSurfacesNormals()
    {
        foreach (var surface in surfaces)
        {
            yield return surface.CalcNormal();
        }
    }
    public IEnumerable<ElementSurface> GetSurfaces()
    {
        foreach (var surface in surfaces)
        {
            yield return surface;
        }
    }
    /// <summary>
    /// The output starts with the master face's vertices in face order. Then, for each of those
    /// vertices in the same order, it adds the first adjacent node found that is not on the master
    /// face. For a hexahedron with a four-node master face this gives 8 nodes, each of the last
    /// four joined by an edge to its counterpart among the first four. First throws if a vertex has
    /// no such neighbour.
    /// </summary>
    public static List<Node> SortNodes(int mainSurfaceIndex, List<ElementSurface> surfaces)
    {
        var nodes = new List<Node>();
        var gph = BuildGraph(surfaces);
        var masterSurface = surfaces[mainSurfaceIndex];
        nodes.AddRange(masterSurface.GetVertexes());
        foreach (var node in masterSurface.GetVertexes())
        {
            var v = gph[node].Where(x => !masterSurface.GetVertexes().Contains(x)).First();
            nodes.Add(v);
        }
        return nodes;
    }
    /// <summary>
    /// Each pair yielded by Bigrams counts as an edge and is recorded in both directions. The
    /// HashSets drop duplicate edges, such as an edge shared by two faces.
    /// </summary>
    public static Dictionary<Node, HashSet<Node>> BuildGraph(IEnumerable<ElementSurface> surfaces)
    {
        var graph = new Dictionary<Node, HashSet<Node>>();
        foreach (var surface in surfaces)
        {
            foreach (var side in surface.GetVertexes().Bigrams(returFirstObj: true))
            {
                if (!graph.ContainsKey(side.Item1))
                {
                    graph.Add(side.Item1, new HashSet<Node>());
                }
                if (!graph.ContainsKey(side.Item2))
                {
                    graph.Add(side.Item2, new HashSet<Node>());
                }
                graph[side.Item1].Add(side.Item2);
                graph[side.Item2].Add(side.Item1);
            }
        }
        return graph;
    }
    /// <summary>
    /// Returns the first face, in enumeration order, whose node count matches, or null if none
    /// does.
    /// </summary>
    public static ElementSurface GetMasterSurface(int masterSurfaceNodesNumber, IEnumerable<ElementSurface> surfaces)
    {
        ElementSurface res = null;
        foreach (var surface in surfaces)
        {
            if (surface.NumberOfPoints == masterSurfaceNodesNumber)
            {
                res = surface;
                break;
            }
        }
        return res;
    }

    /// <summary>
    /// The three coordinates are stored before CalcJacobi, because the subclass reads them from the
    /// point by name.
    /// </summary>
    public IntegralPoint CreateIntegrationPoint(double w, double ksi, double eta, double dze)
    {
        var ip = new IntegralPoint();
        ip.AddCoordinate("ksi", ksi);
        ip.AddCoordinate("eta", eta);
        ip.AddCoordinate("dze", dze);
        ip.Weigt = w;
        Matrix<double> j = CalcJacobi(ip);
        ip.Jacobi = j;
        return ip;
    }
}
