/*
 * Groups several SurfaceFigure objects into one volume. The constructor sets the Volume
 * back-reference on each of them. Visibility is handled in bulk: it reads as true only when every
 * surface is visible, and a write goes to all surfaces. The volume keeps its own Color, so
 * per-surface colouring can be undone later with SetBackColor. Vertex and surface queries flatten
 * the member figures in array order.
 */
using Geometry;
using Model.Interfaces;
using System.Collections.Generic;
using System.Linq;
namespace Model.GeometryObjects;

public class VolumeFigure : IVolume
{
    /// <summary>
    /// The order of this array sets the indexes that SetColor(color, number) uses.
    /// </summary>
    private SurfaceFigure[] surfaceFigure;

    public bool ViewState
    {
        // All returns true for an empty array, so a volume with no surfaces reads as visible.
        get => surfaceFigure.All(x => x.ViewState);
        set
        {
            foreach (var figure in surfaceFigure)
            {
                figure.ViewState = value;
            }
        }
    }

    public System.Drawing.Color Color { get; private set; }

    public int Number { get; }
    public string Name { get; set; }

    public VolumeFigure(int number, SurfaceFigure[] surfaceFigures)
    {
        Number = number;
        surfaceFigure = surfaceFigures;
        // If a surface is passed to a second volume, its Volume is overwritten with the later one.
        foreach (var item in surfaceFigures)
        {
            item.Volume = this;
        }
    }

    public override string ToString()
    {
        // For volume 3 named Box with surfaces 10, 11 and 12, this gives "3 Box: 10 11 12".
        var indexes = surfaceFigure.Select(x => x.Number.ToString()).ToArray();
        var inds = string.Join(" ", indexes);
        return $"{Number} {Name}: {inds}";
    }

    public int NumberOfSides => surfaceFigure.Length;

    /// <summary>
    /// Counts with repeats: a vertex shared by two surface figures is counted twice here, but only
    /// once by SurfaceFigure.NumberOfPoints.
    /// </summary>
    public int NumberOfPoints => GetVertexes().Count();

    public IEnumerable<Point3D> GetCoordinates()
    {
        foreach (var point in GetVertexes())
        {
            yield return point.Position;
        }
    }

    public IEnumerable<SurfaceFigure> GetSurfaceFigures()
    {
        foreach (var item in surfaceFigure)
        {
            yield return item;
        }
    }
    public IEnumerable<GeometrySurface> GetSurfaces()
    {
        foreach (var figure in surfaceFigure)
        {
            foreach (var item in figure.GetSurfaces())
            {
                yield return item;
            }
        }
    }

    public double CalcVolume()
    {
        return 0;
    }

    public IEnumerable<GeometryPoint> GetVertexes()
    {
        foreach (var figure in surfaceFigure)
        {
            foreach (var item in figure.GetVertexes())
            {
                yield return item;
            }
        }
    }

    public void SetColor(System.Drawing.Color color, int number)
    {
        // Colours one surface by its array index and leaves the volume's Color alone, so
        // SetBackColor can undo it. A number out of range throws.
        surfaceFigure[number].Color = color;
    }

    public void SetColor(System.Drawing.Color color)
    {
        // Kept here so that SetBackColor can put it back after per-surface changes.
        Color = color;
        foreach (var item in surfaceFigure)
        {
            item.Color = color;
        }
    }

    public void SetBackColor()
    {
        foreach (var item in surfaceFigure)
        {
            item.Color = Color;
        }
    }
}
