/*
 * Yields integer numbers picked out of the given objects data.
 */
using Model.Interfaces;
using Model.MeshObjects;

namespace OperationalController;

public interface IFreeNodesFinder
{
    IEnumerable<int> Find(IObjectsData objsData);
}
