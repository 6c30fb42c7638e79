/*
 * Frame shape contract: select the model objects inside the shape, test self-overlap for a
 * velocity, and evaluate a value at a point.
 */
using Geometry;
using Model.Interfaces;
using System.Collections.Generic;

namespace Project.Interfaces.Tasks
{
    public interface IFrameFunction
    {
        List<T> GetIntersectedObjects<T>(List<T> elements) where T : IModelObject;
        bool IsOverlappingSelf(float velocity);
        double CalcValue(Point3D elementCenter);
    }
}
