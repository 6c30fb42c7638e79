/*
 * Fills color data for the triangle fans of one surface object, giving each of the three vertices
 * of every triangle the object's RGBA color scaled to 0..1.
 */
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class ColorSurfaceObjsCreator<T, U> : ISurfaceObjsVertexCreator<T, U>
        where U : IPoint
        where T : ISurface<U>
    {
        /// <summary>
        /// Checks only polygon visibility; object visibility is filtered by the surface presenter
        /// before the call.
        /// </summary>
        public void Create(ref int stride, float[] vertexAtributes, ISurfaceObject<T, U> surfObject)
        {
            foreach (var surface in surfObject.GetSurfaces())
            {
                if (surface.ViewState == false)
                    continue;

                // Triangle i occupies twelve floats from stride+12i: three identical RGBA groups,
                // one per vertex.
                for (int i = 0; i < surface.NumberOfPoints - 2; i++)
                {
                    vertexAtributes[stride + 12 * i] = surfObject.Color.R / 255f;
                    vertexAtributes[stride + 12 * i + 1] = surfObject.Color.G / 255f;
                    vertexAtributes[stride + 12 * i + 2] = surfObject.Color.B / 255f;
                    vertexAtributes[stride + 12 * i + 3] = surfObject.Color.A / 255f;
                    vertexAtributes[stride + 12 * i + 4] = surfObject.Color.R / 255f;
                    vertexAtributes[stride + 12 * i + 5] = surfObject.Color.G / 255f;
                    vertexAtributes[stride + 12 * i + 6] = surfObject.Color.B / 255f;
                    vertexAtributes[stride + 12 * i + 7] = surfObject.Color.A / 255f;
                    vertexAtributes[stride + 12 * i + 8] = surfObject.Color.R / 255f;
                    vertexAtributes[stride + 12 * i + 9] = surfObject.Color.G / 255f;
                    vertexAtributes[stride + 12 * i + 10] = surfObject.Color.B / 255f;
                    vertexAtributes[stride + 12 * i + 11] = surfObject.Color.A / 255f;
                }

                // A 5-point polygon holds 3 triangles, so stride moves 36 floats, matching the
                // color length CreateIndexes reports.
                stride += (surface.NumberOfPoints - 2) * 4 * 3;
            }
        }
    }
}
