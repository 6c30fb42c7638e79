/*
 * Creates beams from an array of 2D elements and a start number.
 */
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;

namespace OperationalController.ObjsCreator;

public interface IExtractor1DFrom2D
{
    IEnumerable<Beam> Create(int startNumber, IElement2D[] elements);
}
