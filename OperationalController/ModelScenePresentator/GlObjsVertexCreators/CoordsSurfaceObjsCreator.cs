/*
 * Expands each visible polygon of a surface object into a triangle fan and writes the three vertex
 * positions of each triangle as nine floats.
 */
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class CoordsSurfaceObjsCreator<T, U> : ISurfaceObjsVertexCreator<T, U>
        where U : IPoint
        where T : ISurface<U>
    {
        public void Create(ref int stride, float[] vertexAtributes, ISurfaceObject<T, U> surfaceElement)
        {
            // Returns before touching stride when the whole object is hidden.
            if (surfaceElement.ViewState == false)
                return;

            foreach (var surface in surfaceElement.GetSurfaces())
            {
                if (surface.ViewState == false)
                    continue;

                // Triangle i uses vertices 0, i+1 and i+2; for a pentagon that is (0,1,2), (0,2,3)
                // and (0,3,4), so vertex 0 repeats in every triangle and indices stay sequential.
                for (int i = 0; i < surface.NumberOfPoints - 2; i++)
                {
                    vertexAtributes[stride + 9 * i] = surface[0].Position._x;
                    vertexAtributes[stride + 9 * i + 1] = surface[0].Position._y;
                    vertexAtributes[stride + 9 * i + 2] = surface[0].Position._z;
                    vertexAtributes[stride + 9 * i + 3] = surface[i + 1].Position._x;
                    vertexAtributes[stride + 9 * i + 4] = surface[i + 1].Position._y;
                    vertexAtributes[stride + 9 * i + 5] = surface[i + 1].Position._z;
                    vertexAtributes[stride + 9 * i + 6] = surface[i + 2].Position._x;
                    vertexAtributes[stride + 9 * i + 7] = surface[i + 2].Position._y;
                    vertexAtributes[stride + 9 * i + 8] = surface[i + 2].Position._z;
                }

                // Advances by nine floats per triangle, 27 for a pentagon.
                stride += (surface.NumberOfPoints - 2) * 3 * 3;
            }
        }
    }
}
