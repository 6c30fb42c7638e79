/*
 * Describes one-dimensional model objects whose vertexes are of type T, and adds a length
 * calculation to the shared model-object members.
 */
using Geometry.Interfaces;
using System;
using System.Collections.Generic;
namespace Model.Interfaces;

public interface ILineObject<T> : IModelObject, IEquatable<IModelObject>, IComparable<IModelObject>, IEqualityComparer<IModelObject>, IPosition3D, IVertexObject<T> where T : IPoint
{
    float CalcLength();
}
