/*
 * A named sequence of 3D points that can be replaced in bulk, enumerated, counted or indexed.
 */
using Geometry;
using System.Collections.Generic;

namespace Project.Interfaces.Tasks
{
    public interface ITrajectory
    {
        Point3D this[int ind] { get; }
        string Name { get; }
        void SetPoints(IEnumerable<Point3D> points);
        IEnumerable<Point3D> GetPoints();
        int NumberOfPoints { get; }
    }
}
