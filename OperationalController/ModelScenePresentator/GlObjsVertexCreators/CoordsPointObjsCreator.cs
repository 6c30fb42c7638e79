/*
 * Writes the position of a visible point object as three floats at stride and advances stride by
 * three.
 */
using Geometry;
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class CoordsPointObjsCreator : IPointObjsVertexCreator
    {
        public void Create(ref int stride, float[] vertexAtributes, IModelObject pointObject)
        {
            // Skipping hidden points here, not in the presenter, keeps stride aligned with
            // CreateIndexes, which counts only visible ones.
            if (pointObject.ViewState == false)
                return;

            foreach (var coordinate in pointObject.GetCoordinates())
            {
                vertexAtributes[stride] = coordinate._x;
                vertexAtributes[stride + 1] = coordinate._y;
                vertexAtributes[stride + 2] = coordinate._z;
            }

            stride += 3;
        }
    }
}
