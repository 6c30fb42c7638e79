/*
 * Computes node normals from 3D elements as points keyed by integer, and surface element normals
 * as curves.
 */
using Geometry;
using Model.GeometryObjects;
using Model.Interfaces.MeshObjects;

namespace OperationalController.MeshObjsUtility;

public interface INormalCalculator
{
    Dictionary<int, Point3D> CalcNodeNormals(IEnumerable<IElement3D> elements);
    IEnumerable<Curve> CalcElemsNormals(IEnumerable<ISurfaceElement> elements);
}
