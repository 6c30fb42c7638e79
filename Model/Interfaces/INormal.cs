/*
 * Describes objects that can compute a normal vector, returned as a Point3D.
 */
using Geometry;
namespace Model.Interfaces;

public interface INormal
{
    Point3D CalcNormal();
}
