/*
 * Writes a zero normal, three floats, for each point of a visible line object.
 */
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class NormalsLineObjsCreator<T> : ILineObjsVertexCreator<T>
        where T : IPoint
    {
        public void Create(ref int stride, float[] vertexAtributes, IVertexObject<T> nodeObject)
        {
            if (nodeObject.ViewState == false)
                return;

            for (int i = 0; i < nodeObject.NumberOfPoints; i++)
            {
                vertexAtributes[stride + 3 * i] = 0;
                vertexAtributes[stride + 3 * i + 1] = 0;
                vertexAtributes[stride + 3 * i + 2] = 0;
            }

            // Advances in the same three-floats-per-point steps as the coordinate creator, so the
            // normals array fits the coordinate length from CreateIndexes.
            stride += nodeObject.NumberOfPoints * 3;
        }
    }
}
