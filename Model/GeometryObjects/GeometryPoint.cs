/*
 * Models a single point with a position that can be changed, and keeps track of the line objects
 * attached to it. Both its centre and its only coordinate are the position itself. Clearing its
 * existence flag also clears the flag of every attached line, so removing a point takes down the
 * lines built on it.
 */
using Geometry;
using Model.Interfaces;
using System.Collections.Generic;
namespace Model.GeometryObjects;

public class GeometryPoint : ModelObject, IPoint
{
    /// <summary>
    /// Filled only through AddLine. Nothing stops the same line from being added twice.
    /// </summary>
    private readonly List<ILineObject<IPoint>> lines = [];

    public override int NumberOfPoints { get; } = 1;
    public GeometryPoint(int number, Point3D position) : base(number)
    {
        Position = position;
        Color = System.Drawing.Color.FromArgb(255, 207, 64);
    }
    /// <summary>
    /// This property has no initializer, so it keeps the enum default, which is the first member,
    /// Точка.
    /// </summary>
    public override ObjType ObjType { get; }
    public Point3D Position { get; set; }
    public Point3D Normal { get; set; }

    public void AddLine(ILineObject<IPoint> line) => lines.Add(line);

    public override Point3D CalcCentr() => Position;

    public IEnumerable<ILineObject<IPoint>> GetLines()
    {
        foreach (var item in lines)
        {
            yield return item;
        }
    }
    public override IEnumerable<Point3D> GetCoordinates()
    {
        yield return Position;
    }

    public override bool ExistState
    {
        get => base.ExistState;
        set
        {
            base.ExistState = value;
            // Only false is passed on to the lines. Setting true restores this point but leaves
            // its lines as they are.
            if (!value)
                foreach (var item in lines)
                {
                    item.ExistState = false;
                }
        }
    }

    public override string ToString()
    {
        return $"{base.ToString()} : {Position}";
    }
}
