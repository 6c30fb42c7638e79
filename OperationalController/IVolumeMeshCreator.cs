/*
 * Builds 3D elements from two lists of 2D elements.
 */
using Model.Interfaces.MeshObjects;

namespace OperationalController;

public interface IVolumeMeshCreator
{
    List<IElement3D> Sew3Dfrom2D(List<IElement2D> firstSet, List<IElement2D> secSet);
}
