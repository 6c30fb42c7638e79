/*
 * Describes model objects built from surfaces of type T with vertexes of type U. It exposes the
 * number of sides and the surfaces themselves.
 */
using Geometry.Interfaces;
using System;
using System.Collections.Generic;
namespace Model.Interfaces;

public interface ISurfaceObject<T, U> : IModelObject, IVertexObject<U>, IEquatable<IModelObject>, IComparable<IModelObject>, IEqualityComparer<IModelObject>, IPosition3D where T : ISurface<U> where U : IPoint
{
    int NumberOfSides { get; }
    IEnumerable<T> GetSurfaces();
}
