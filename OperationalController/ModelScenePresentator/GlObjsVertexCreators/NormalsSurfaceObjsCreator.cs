/*
 * Surface counterpart of the normal creators; SurfaceObjsPresenter.CreateVertexes picks it for any
 * vertex type other than the color and coordinate literals.
 */
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class NormalsSurfaceObjsCreator<T, U> : ISurfaceObjsVertexCreator<T, U>
        where U : IPoint
        where T : ISurface<U>
    {
        public void Create(ref int stride, float[] vertexAtributes, ISurfaceObject<T, U> surfaceElement)
        {
        }
    }
}
