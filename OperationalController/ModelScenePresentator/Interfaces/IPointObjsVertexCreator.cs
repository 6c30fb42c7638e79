/*
 * Writes one point object's attributes into a float vertex array.
 */
using Model.Interfaces;

namespace OperationalController.ModelScenePresentator.Interfaces;

public interface IPointObjsVertexCreator
{
    void Create(ref int stride, float[] vertexAtributes, IModelObject pointObject);
}
