/*
 * 3D point operations: distance to a line, projection onto a plane, and plane membership.
 */
namespace Geometry.Interfaces
{
    public interface IPoint3D : IPosition3D
    {
        float GetDistanceToLine(Segment3D line);
        Point3D GetPointProectionOnPlane(Plane plane);
        bool IsBelongTo(Plane plane);
    }
}
