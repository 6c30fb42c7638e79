/*
 * Builds 2D elements from a set of nodes by triangulation.
 */
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;

namespace OperationalController.SurfaceMeshCreator;

public interface ISurfaceMeshCreator
{
    IEnumerable<IElement2D> DeloneTriangulation(IEnumerable<Node> nodes);
}
