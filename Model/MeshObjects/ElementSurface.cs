/*
 * A polygonal face given by at least three nodes in order, tagged with the number of its owning
 * element and its own number. Its geometry is computed on demand from the nodes' current
 * positions. That covers the normal from the first three nodes, the area by a fan of triangles
 * from node 0, the centroid, the signed distance to a point, and the closed loop of edge segments.
 */
using Geometry;
using Geometry.Extensions;
using Model.Interfaces;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Model.MeshObjects;

public class ElementSurface : ISurface<Node>, INormal, ISquare
{
    private Node[] nodes;

    public bool ViewState { get; set; } = true;

    public ElementSurface(int elementNumber, int surfaceNumber, Node[] nodes)
    {
        if (nodes.Length < 3)
        {
            throw new Exception("Для создания поверхности требуется не меньше 3-х узлов!");
        }
        // The array is kept, not copied, so writes through the indexer also change the caller's
        // array. ReverseVertexes later swaps in a new array.
        this.nodes = nodes;
        ElementNumber = elementNumber;
        Number = surfaceNumber;
    }

    public Node this[int ind]
    {
        get
        {
            return nodes[ind];
        }
        set
        {
            nodes[ind] = value;
        }
    }
    public override string ToString() => base.ToString() + " : " + string.Join(" ",
                nodes.Select(x => x.Number.ToString()).ToArray());

    public int NumberOfPoints => nodes.Length;
    public int ElementNumber { get; }

    public int Number { get; }

    /// <summary>
    /// Cross product of the edges node0→node1 and node0→node2, not scaled to unit length. Its
    /// direction follows the vertex order, so ReverseVertexes flips it.
    /// </summary>
    public Point3D CalcNormal()
    {
        var a = nodes[1].Position.Sub(nodes[0].Position);
        var b = nodes[2].Position.Sub(nodes[0].Position);
        var res = Vector.CrossProd(a, b);
        return res;
    }
    /// <summary>
    /// Splits the polygon into NumberOfPoints − 2 triangles that share node 0 and adds half of each
    /// cross product's length. A unit square gives two triangles of 0.5 each, for a total of 1.
    /// </summary>
    public double CalcSquare()
    {
        float s = 0;
        for (int i = 0; i < NumberOfPoints - 2; i++)
        {
            var p1 = this[i + 1].Position.Sub(this[0].Position);
            var p2 = this[i + 2].Position.Sub(this[0].Position);
            var p3 = Vector.CrossProd(p1, p2);
            s += Math.Abs(Vector.GetVectorLength(p3) / 2.0f);
        }
        return s;
    }

    public IEnumerable<Point3D> GetCoordinates()
    {
        foreach (Node node in nodes)
        {
            yield return node.Position;
        }
    }

    /// <summary>
    /// Returns true when the other face contains the positions of this face's first three nodes, in
    /// any order, compared with Point3DEqualityComparer.
    /// </summary>
    public bool Equals(ElementSurface? other)
    {
        var points = other.GetCoordinates().ToArray();
        if (points.Contains(nodes[0].Position, new Point3DEqualityComparer())
            && points.Contains(nodes[1].Position, new Point3DEqualityComparer())
            && points.Contains(nodes[2].Position, new Point3DEqualityComparer()))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns the dot product of the offset from node 0 with GetVectorNorm of the normal. Its sign
    /// tells which side of the face's plane the point lies on.
    /// </summary>
    public float GetDistance(Point3D point)
    {
        var res = Vector.GetVectorNorm(CalcNormal());
        var bias = point.Sub(nodes[0].Position);
        return res._x * bias._x + res._y * bias._y + res._z * bias._z;
    }

    public Point3D CalcCentr()
    {
        var res = new Point3D();
        foreach (var point in GetCoordinates())
        {
            res = res.Sum(point);
        }
        return res.Div(NumberOfPoints);
    }

    /// <summary>
    /// Yields one segment per vertex. The last segment closes the loop back to node 0.
    /// </summary>
    public Segment3D[] GetLinesFromSurface()
    {
        var res = new Segment3D[nodes.Length];
        for (int i = 0; i < nodes.Length - 1; i++)
        {
            res[i] = new Segment3D(nodes[i].Position, nodes[i + 1].Position);
        }
        res[nodes.Length - 1] = new Segment3D(nodes[nodes.Length - 1].Position, nodes[0].Position);
        return res;
    }

    public IEnumerable<Node> GetVertexes()
    {
        foreach (var node in nodes)
        {
            yield return node;
        }
    }

    public void ReverseVertexes() => nodes = nodes.Reverse().ToArray();

    public int GetVertexIndex(Node vertex) => Array.IndexOf(nodes, vertex);
}
