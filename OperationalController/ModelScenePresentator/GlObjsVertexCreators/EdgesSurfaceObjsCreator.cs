/*
 * Builds the edge-flag array for triangle-fan geometry: one boolean per triangle vertex across
 * every visible polygon of every visible surface object, in the same order as the coordinate data.
 */
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;
using System.Collections.Generic;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class EdgesSurfaceObjsCreator<T, U>
        where T : ISurface<U>
        where U : IPoint
    {
        public void Create(ref int stride, bool[] vertexAtributes, IEnumerable<ISurfaceObject<T, U>> surfaceElements)
        {
            foreach (var surfaceElement in surfaceElements)
            {
                if (surfaceElement.ViewState == false)
                    continue;

                foreach (var surface in surfaceElement.GetSurfaces())
                {
                    if (surface.ViewState == false)
                        continue;

                    // The first triangle sets all three flags; each later triangle clears its own
                    // first flag and the previous triangle's third flag, then sets its second and
                    // third. Only the last triangle keeps a true third flag, so a quad gives
                    // [T,T,F, F,T,T].
                    for (int i = 0; i < surface.NumberOfPoints - 2; i++)
                    {
                        if (i == 0)
                        {
                            vertexAtributes[stride + 3 * i] = true;
                            vertexAtributes[stride + 3 * i + 1] = true;
                            vertexAtributes[stride + 3 * i + 2] = true;
                        }
                        else
                        {
                            vertexAtributes[stride + 3 * i - 1] = false;
                            vertexAtributes[stride + 3 * i] = false;
                            vertexAtributes[stride + 3 * i + 1] = true;
                            vertexAtributes[stride + 3 * i + 2] = true;
                        }
                    }

                    stride += (surface.NumberOfPoints - 2) * 3;
                }
            }
        }
    }
}
