/*
 * Describes point model objects whose position can be both read and written, and keeps a Normal
 * property that is marked obsolete.
 */
using Geometry;
using Geometry.Interfaces;
using System;
using System.Collections.Generic;
namespace Model.Interfaces;
public interface IPoint : IModelObject, IEquatable<IModelObject>, IComparable<IModelObject>, IEqualityComparer<IModelObject>, IPosition3D
{
    /// <summary>
    /// The new keyword hides an inherited Position member, so this one can be both read and
    /// written.
    /// </summary>
    new Point3D Position { get; set; }
    [Obsolete("Prop \"Normal\" is deprecated, please don't use.")]
    Point3D Normal { get; set; }
}
