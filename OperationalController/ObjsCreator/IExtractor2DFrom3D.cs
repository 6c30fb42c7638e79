/*
 * Finds element surfaces of 3D elements, and separately creates 2D elements from 3D elements given
 * a start number.
 */
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;

namespace OperationalController.ObjsCreator;

public interface IExtractor2DFrom3D
{
    IEnumerable<ElementSurface> FindOpenSurfaces(IEnumerable<IElement3D> elements);
    IEnumerable<Element2D> Create(int StartNumber, IEnumerable<IElement3D> elements);
}
