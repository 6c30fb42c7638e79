/*
 * Yields the numbers of nodes whose summed face-direction vector from NormalsCalculator is longer
 * than 0.0001. Nodes with ViewState false never appear, and nothing is computed until enumeration
 * starts.
 */
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;

namespace OperationalController.MeshObjsUtility
{
    public class FindOpenSurfaceNodes
    {
        public IEnumerable<int> Find(IEnumerable<IElement3D> elements)
        {
            var normalsCalc = new NormalsCalculator();
            var normals = normalsCalc.CalcNodeNormals(elements);

            foreach (var item in normals)
            {
                if (Geometry.Vector.GetVectorLength(item.Value) > 0.0001)
                {
                    yield return item.Key;
                }
            }
        }
    }
}
