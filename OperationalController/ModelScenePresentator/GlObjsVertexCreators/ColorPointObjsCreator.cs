/*
 * Writes a single normalized RGBA quadruple for a visible point object and advances the shared
 * stride by four.
 */
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;
using System.Drawing;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class ColorPointObjsCreator : IPointObjsVertexCreator
    {
        public void Create(ref int stride, float[] vertexAtributes, IModelObject pointObject)
        {
            // Hidden points write nothing and keep stride unchanged, matching CreateIndexes, which
            // counts only visible points.
            if (pointObject.ViewState == false)
                return;

            Color color = pointObject.Color;

            vertexAtributes[stride] = color.R / 255f;
            vertexAtributes[stride + 1] = color.G / 255f;
            vertexAtributes[stride + 2] = color.B / 255f;
            vertexAtributes[stride + 3] = color.A / 255f;

            stride += 4;
        }
    }
}
