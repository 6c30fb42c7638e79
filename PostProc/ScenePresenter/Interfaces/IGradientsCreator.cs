/*
 * Builds gradient objects of type T from value ranges with their colours and from per-node
 * coordinates and results.
 */
using System.Drawing;
using Geometry;

namespace PostProc.ScenePresenter.Interfaces
{
    public interface IGradientsCreator<T>
    {
        public IEnumerable<T> CreateGradientObjects(
            ItemRange[] itemsValues,
            Color[] itemsColors,
            List<Point3D> nodesCoords,
            List<float> nodesResults);
    }
}
