/*
 * Models a curve as an ordered array of GeometryPoint objects, numbered like any model object and
 * marked as dimension 1. The centre is the mean of the point positions. Coordinates and vertexes
 * are streamed lazily from the same array in stored order, so moving a point changes what later
 * enumerations return.
 */
using Geometry;
using Model.Interfaces;
using System;
using System.Collections.Generic;
namespace Model.GeometryObjects;

public class Curve : ModelObject, ILineObject<GeometryPoint>
{
    private GeometryPoint[] points;

    public override ObjType ObjType { get; } = ObjType.Кривая;

    public Curve(int number, GeometryPoint[] points) : base(number)
    {
        Dim = 1;
        // The count is taken once here, from the length of the array that is passed in.
        NumberOfPoints = points.Length;
        // The caller's array is kept as it is, not rebuilt.
        this.points = points;
    }

    public override int NumberOfPoints { get; }

    /// <summary>
    /// Adds up all positions and divides by the count. For example, (0,0,0) and (2,4,0) give
    /// (1,2,0).
    /// </summary>
    public override Point3D CalcCentr()
    {
        Point3D result = new();
        foreach (var item in points)
        {
            result = result.Sum(item.Position);
        }
        return result.Div(NumberOfPoints);
    }

    public float CalcLength()
    {
        throw new NotSupportedException();
    }

    public override IEnumerable<Point3D> GetCoordinates()
    {
        foreach (var item in points)
        {
            yield return item.Position;
        }
    }

    public IEnumerable<GeometryPoint> GetVertexes()
    {
        foreach (var point in points)
        {
            yield return point;
        }
    }

    public override string ToString()
    {
        return base.ToString();
    }
}
