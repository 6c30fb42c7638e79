/*
 * Builds one surface figure from 3D elements and a cutting plane.
 */
using Geometry;

namespace OperationalController;

public interface ICrossSectionMaker
{
    Model.GeometryObjects.SurfaceFigure GetSectionSurfaces(IEnumerable<Model.Interfaces.MeshObjects.IElement3D> elements, Plane plane);
}
