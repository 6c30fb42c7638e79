/*
 * Refines given 2D elements toward a float element size, returning nothing.
 */
using Model.Interfaces.MeshObjects;

namespace OperationalController.Utilities;

public interface IMesh2DRefiner
{
    void Refine(IEnumerable<IElement2D> elements, float elementSize);
}
