/*
 * Describes a surface patch with vertexes of type T. It offers indexed vertex access, vertex index
 * lookup, reversal of vertex order, distance to a point, its lines as segments, and normal and
 * square values.
 */
using Geometry;
using System.Collections.Generic;
namespace Model.Interfaces;

public interface ISurface<T> : INormal, ISquare where T : IPoint
{
    int Number { get; }
    int NumberOfPoints { get; }
    bool ViewState { get; set; }
    int GetVertexIndex(T vertex);
    IEnumerable<T> GetVertexes();
    void ReverseVertexes();
    float GetDistance(Point3D point3D);
    Segment3D[] GetLinesFromSurface();
    T this[int ind] { get; set; }
}
