/*
 * Merges node objects in a node set, guided by lists of integer numbers.
 */
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Model.MeshObjects;

namespace OperationalController;

public interface IObjectsMerger
{
    void Merge(List<List<int>> numbers, IObjectsSet<Node> modelObjects);
}
