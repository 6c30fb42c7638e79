/*
 * Holds an ordered polygon of at least three ResultPoints together with a fill color. The center
 * is the mean of the vertex positions, and the normal comes from the first three vertices in their
 * stored order. ReverseVertexes therefore turns the computed normal the other way for a planar
 * convex polygon.
 */
using Geometry.Interfaces;

namespace PostProc.ScenePresenter;
using Geometry;
using Model.Interfaces;
using System.Drawing;

public class ResultSurface : ISurface<ResultPoint>, INormal, ISquare
{
    /// <summary>
    /// The constructor keeps the caller's list itself rather than a copy, so outside changes to
    /// that list and ReverseVertexes act on the same object.
    /// </summary>
    private List<ResultPoint> points = [];
    public bool ViewState { get; set; } = true;
    public bool ExistState { get; set; } = true;
    public ResultSurface(List<ResultPoint> points, Color color)
    {
        // Three vertices are the minimum for a plane, and CalcNormal reads indexes 0 to 2.
        if (points.Count < 3)
        {
            throw new Exception("Для создания поверхности требуется не меньше 3-х узлов!");
        }
        this.points = points;
        Color = color;
    }

    public ResultPoint this[int ind] { get => points[ind]; set => points[ind] = value; }

    /// <summary>
    /// Every surface reports number 0.
    /// </summary>
    public int Number => 0;

    public Color Color { get; set; }
    public int NumberOfPoints => points.Count;

    public Point3D CalcCentr()
    {
        // Sums every vertex position, starting from new Point3D(), then divides by the vertex
        // count to get the mean position.
        Point3D sum = new ();
        foreach (var item in GetCoordinates())
        {
            sum = sum.Sum(item);
        }
        return sum.Div(NumberOfPoints);
    }

    public Point3D CalcNormal()
    {
        // Only the first three vertices are used, with edges running from vertex 0 to vertices 1
        // and 2; later vertices have no effect on the result.
        var vec1 = points[1].Position.Sub(points[0].Position);
        var vec2 = points[2].Position.Sub(points[0].Position);
        return Vector.CrossProd(vec1, vec2);
    }

    public double CalcSquare()
    {
        throw new NotImplementedException();
    }

    public int CompareTo(IModelObject? other)
    {
        throw new NotImplementedException();
    }

    public bool Equals(IModelObject? x, IModelObject? y)
    {
        throw new NotImplementedException();
    }

    public bool Equals(IModelObject? other)
    {
        throw new NotImplementedException();
    }

    public IEnumerable<Point3D> GetCoordinates()
    {
        foreach (var item in points)
        {
            yield return item.Position;
        }
    }

    public float GetDistance(Point3D point3D)
    {
        throw new NotImplementedException();
    }

    public int GetHashCode(IModelObject obj)
    {
        throw new NotImplementedException();
    }

    public Segment3D[] GetLinesFromSurface()
    {
        throw new NotImplementedException();
    }

    public IEnumerable<ResultPoint> GetVertexes()
    {
        foreach (var item in points)
        {
            yield return item;
        }
    }

    public int GetVertexIndex(ResultPoint vertex)
    {
        throw new NotImplementedException();
    }

    public void ReverseVertexes()
    {
        // Reverses in place, so the list passed to the constructor is reversed too.
        points.Reverse();
    }

    public void SetBackColor()
    {
        throw new NotImplementedException();
    }

    public void SetNumber(int number)
    {
        throw new NotImplementedException();
    }
}
