/*
 * Models a two-dimensional object made of GeometrySurface patches. A VolumeFigure can own it, and
 * sets Volume when that volume is built. The area is the sum over all patches. Values based on
 * vertexes use the distinct set of points taken from all patches, so a point shared by two patches
 * counts once in NumberOfPoints and in the centre.
 */
using Geometry;
using Model.Interfaces;
using System.Collections.Generic;
using System.Linq;
namespace Model.GeometryObjects;

public class SurfaceFigure : ModelObject, ISurfaceObject<GeometrySurface, GeometryPoint>, ISquare
{
    protected GeometrySurface[] surfaces;
    public int NumberOfSides { get; } = 1;
    public override ObjType ObjType { get; } = ObjType.Поверхность;

    public SurfaceFigure(int number, GeometrySurface[] surfaces) : base(number)
    {
        Dim = 2;
        this.surfaces = surfaces;
        Color = System.Drawing.Color.FromArgb(255, 125, 0);
    }
    /// <summary>
    /// Worked out again on every read, by rebuilding the set of distinct vertexes.
    /// </summary>
    public override int NumberOfPoints => GetVertexes().Count();
    /// <summary>
    /// The VolumeFigure constructor assigns this. It stays null until the figure is passed to a
    /// volume.
    /// </summary>
    public VolumeFigure? Volume { get; internal set; }

    public override string ToString()
    {
        return base.ToString();
    }
    public double CalcSquare()
    {
        double result = 0;
        foreach (var item in surfaces)
        {
            result += item.CalcSquare();
        }
        return result;
    }
    /// <summary>
    /// Takes the mean of distinct vertexes. For example, patches A-B-C and B-C-D give four points,
    /// so the sum of four positions is divided by 4, not 6.
    /// </summary>
    public override Point3D CalcCentr()
    {
        Point3D result = new();
        foreach (var item in GetVertexes())
        {
            result = result.Sum(item.Position);
        }
        return result.Div(NumberOfPoints);
    }

    /// <summary>
    /// Yields what each patch reports, in patch order, without removing repeats, unlike
    /// GetVertexes.
    /// </summary>
    public override IEnumerable<Point3D> GetCoordinates()
    {
        foreach (var item in surfaces)
        {
            foreach (var xyz in item.GetCoordinates())
            {
                yield return xyz;
            }
        }
    }

    public IEnumerable<GeometrySurface> GetSurfaces()
    {
        foreach (var item in surfaces)
        {
            yield return item;
        }
    }

    public IEnumerable<GeometryPoint> GetVertexes()
    {
        // The HashSet drops points that are shared between patches. The order of the returned
        // vertexes is not guaranteed.
        HashSet<GeometryPoint> result = [];
        foreach (var item in surfaces)
        {
            foreach (var vertex in item.GetVertexes())
            {
                result.Add(vertex);
            }
        }
        return result;
    }
}
