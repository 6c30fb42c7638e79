/*
 * Plane contract: a normal vector, a shift term, and position queries for a point or another
 * plane.
 */
namespace Geometry.Interfaces
{
    public interface IPlane
    {
        Point3D Normal { get; }
        float Shifting { get; set; }

        float PointPosition(Point3D point);
        float PlanePosition(Plane plane);
    }
}
