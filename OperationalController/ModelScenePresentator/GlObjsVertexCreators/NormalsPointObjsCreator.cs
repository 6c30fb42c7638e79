/*
 * Writes a zero normal of three floats for each visible point object and advances stride by three,
 * the same layout as the coordinate creator.
 */
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class NormalsPointObjsCreator : IPointObjsVertexCreator
    {
        public void Create(ref int stride, float[] vertexAtributes, IModelObject pointObject)
        {
            if (pointObject.ViewState == false)
                return;

            vertexAtributes[stride] = 0;
            vertexAtributes[stride + 1] = 0;
            vertexAtributes[stride + 2] = 0;

            stride += 3;
        }
    }
}
