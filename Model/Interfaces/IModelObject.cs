/*
 * Describes the shared members of model objects: number, dimension, colour, visibility and
 * existence flags, type tag, point count, coordinates and centre. It also covers equality,
 * ordering and hashing against other model objects, and renumbering through SetNumber.
 */
using Geometry;
using Geometry.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
namespace Model.Interfaces;

public interface IModelObject : IEquatable<IModelObject>, IComparable<IModelObject>, IEqualityComparer<IModelObject>, IPosition3D
{
    int Dim { get; }
    int Number { get; }
    Color Color { get; set; }
    bool ViewState { get; set; }
    bool ExistState { get; set; }
    ObjType ObjType { get; }
    int NumberOfPoints { get; }
    IEnumerable<Point3D> GetCoordinates();
    Point3D CalcCentr();
    void SetNumber(int number);
}
