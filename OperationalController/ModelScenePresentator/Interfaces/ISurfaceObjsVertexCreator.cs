/*
 * Writes one surface object's vertex attributes into a float array, with stride passed by
 * reference, generic over surface and point types.
 */
using Model.Interfaces;
using Model.Interfaces.MeshObjects;

namespace OperationalController.ModelScenePresentator.Interfaces;

public interface ISurfaceObjsVertexCreator<T, U> 
    where T : ISurface<U> 
    where U : IPoint
{
    void Create(ref int stride, float[] vertexAtributes, ISurfaceObject<T, U> surfaceElement);
}
