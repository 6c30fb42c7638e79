/*
 * Writes one vertex object's attributes into a float array; stride is passed by reference, so the
 * implementer can move it on.
 */
using Model.Interfaces;
using Model.Interfaces.MeshObjects;

namespace OperationalController.ModelScenePresentator.Interfaces
{
    public interface  ILineObjsVertexCreator<T> where T : IPoint 
    {
        void Create(ref int stride, float[] vertexAtributes, IVertexObject<T> nodeObject);
    }
}
