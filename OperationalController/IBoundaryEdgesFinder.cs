/*
 * Find maps surface elements to strings; CreateBoundaryEdges takes strings like those, together
 * with model data, and turns them into line objects over nodes.
 */
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Model.MeshObjects;

namespace OperationalController;

public interface IBoundaryEdgesFinder
{
    IEnumerable<ILineObject<Node>> CreateBoundaryEdges(List<string> linesNodes, IModelData modelData);
    List<string> Find(IEnumerable<ISurfaceElement> surfaceElements);
}
