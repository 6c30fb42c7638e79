using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using Triangle = Model.MeshObjects.ElementSurface;

namespace OperationalController.MeshObjsCreator;

/// <summary>
/// Конвертер 2D поверхности в 3D мешь
/// </summary>
public partial class VolumeMeshCreator : IVolumeMeshCreator
{
    /// <summary>
    /// Element i of the first set and element i of the second make one volume element: two
    /// triangles a Penta, two quads a Hexa.
    /// </summary>
    public List<IElement3D> Sew3Dfrom2D(List<IElement2D> firstSet, List<IElement2D> secSet)
    {
        if (firstSet.Count != secSet.Count)
            throw new Exception("Наборы должны содержать одинаковое количество элементов");

        var result = new List<IElement3D>();
        for (int i = 0; i < firstSet.Count; i++)
        {
            var first = firstSet[i].GetVertexes().ToArray();
            var second = secSet[i].GetVertexes().ToArray();
            if (first.Length != second.Length)
                throw new Exception($"Элементы {firstSet[i].Number} и {secSet[i].Number} разной формы");

            var nodes = first.Concat(second).ToArray();
            result.Add(nodes.Length == 6 ? new Penta(firstSet[i].Number, nodes) : new Hexa(firstSet[i].Number, nodes));
        }
        return result;
    }
}
