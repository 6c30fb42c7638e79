/*
 * Copies the positions of a visible line object into consecutive x, y, z float triples.
 */
using Geometry;
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;
using System.Linq;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class CoordsLineObjsCreator<T> : ILineObjsVertexCreator<T>
        where T : IPoint
    {
        public void Create(ref int stride, float[] vertexAtributes, IVertexObject<T> nodeObject)
        {
            if (nodeObject.ViewState == false)
                return;

            // The number of writes follows GetCoordinates while stride follows NumberOfPoints, so
            // the two must agree for later objects to land in place.
            var xyz = nodeObject.GetCoordinates().ToArray();
            for (int i = 0; i < xyz.Length; i++)
            {
                vertexAtributes[stride + 3 * i] = xyz[i]._x;
                vertexAtributes[stride + 3 * i + 1] = xyz[i]._y;
                vertexAtributes[stride + 3 * i + 2] = xyz[i]._z;
            }
            stride += nodeObject.NumberOfPoints * 3;
        }
    }
}
