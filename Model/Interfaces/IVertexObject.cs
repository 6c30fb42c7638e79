/*
 * Describes model objects that can list their vertexes as points of type T.
 */
using Geometry.Interfaces;
using System.Collections.Generic;
namespace Model.Interfaces;

public interface IVertexObject<T> : IModelObject, IPosition3D where T : IPoint
{
    IEnumerable<T> GetVertexes();
}
