/*
 * Wraps a single Point3D as a scene vertex for result figures. The _x, _y and _z accessors,
 * CalcCentr and ToString all read through the stored position, so assigning Position changes every
 * one of them.
 */
using Geometry;
using Geometry.Interfaces;
using Model.Interfaces;
using System.Drawing;

namespace PostProc.ScenePresenter;

public class ResultPoint : IPoint
{
    private Point3D point;

    /// <summary>
    /// A vertex counts as one point and reports dimension 0.
    /// </summary>
    public int NumberOfPoints { get; } = 1;

    public ResultPoint(Point3D point)
    {
        this.point = point;
    }

    public Point3D Position { get => point; set => point = value; }

    public override string ToString()
    {
        return $"{_x} | {_y} | {_z}";
    }

    public Point3D Normal { get; set; }
    public int Number { get; }
    public Color Color { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    public bool ViewState { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    public bool ExistState { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
    public ObjType ObjType { get; }
    public float _x => Position._x;

    public float _y => Position._y;

    public float _z => Position._z;

    public int Dim => 0;

    public Point3D CalcCentr()
    {
        // Builds a new Point3D from the three coordinates of the current position.
        return new Point3D(_x, _y, _z);
    }

    public int CompareTo(IModelObject? other)
    {
        throw new NotImplementedException();
    }

    public bool Equals(IModelObject? x, IModelObject? y)
    {
        throw new NotImplementedException();
    }

    public bool Equals(IModelObject? other)
    {
        throw new NotImplementedException();
    }

    public IEnumerable<Point3D> GetCoordinates()
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// The hash comes from the argument's Number, not from this point; this point's own Number is
    /// never set and stays 0.
    /// </summary>
    public int GetHashCode(IModelObject obj)
    {
        return obj.Number;
    }

    public void SetBackColor()
    {
        throw new NotImplementedException();
    }

    public void SetNumber(int number)
    {
        throw new NotImplementedException();
    }
}
