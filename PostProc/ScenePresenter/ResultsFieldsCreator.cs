/*
 * Turns surface elements and node results into colored figures for display. CreateSurfaceObjects
 * walks each visible element and each of its visible surfaces. It shifts every vertex by its
 * scaled displacement from the result table and pairs the vertex with the node's value. It then
 * hands triangles to SurfaceGradientsCreator, which cuts them into bands using the legend ranges
 * given to SetScaleItems. ResultFigure wraps one ResultSurface built from the resulting points,
 * and SetScaleItems must be called before CreateSurfaceObjects.
 */
using Geometry;
using Model.Interfaces.MeshObjects;
using Model.Interfaces;
using Model.MeshObjects;
using ResultDB;
using System.Drawing;
using PostProc.ScenePresenter.Interfaces;

namespace PostProc.ScenePresenter;

public class ResultFigure : ISurfaceObject<ResultSurface, ResultPoint>
{
    protected ResultSurface surface = default!;

    public bool ViewState { get; set; } = true;
    public bool ExistState { get; set; } = true;
    public ObjType ObjType { get; } = ObjType.Поверхность;

    /// <summary>
    /// Wraps every coordinate in a ResultPoint and builds a single surface in the same color, so at
    /// least three points are required.
    /// </summary>
    public ResultFigure(IEnumerable<Point3D> points, Color color)
    {
        Color = color;
        List<ResultPoint> resultPoints = [];
        foreach (var point in points)
        {
            resultPoints.Add(new(point));
        }
        surface = new ResultSurface(resultPoints, color);
    }

    public IPoint this[int ind] => surface[ind];

    public int NumberOfSides => 1;

    public int Number { get; private set; }

    public Color Color { get; set; }
    public Color SlaveColor { get; set; }
    public Color InitialColor { get; set; }
    public int NumberOfPoints => surface.NumberOfPoints;

    /// <summary>
    /// Each call recomputes the mean over the vertex coordinates; for example, x values 0, 3 and 6
    /// give _x 3.
    /// </summary>
    public float _x
    {
        get
        {
            var sum = 0f;
            foreach (var item in surface.GetCoordinates())
            {
                sum += item._x;
            }
            return sum / NumberOfPoints;
        }
    }

    public float _y
    {
        get
        {
            var sum = 0f;
            foreach (var item in surface.GetCoordinates())
            {
                sum += item._y;
            }
            return sum / NumberOfPoints;
        }
    }

    public float _z
    {
        get
        {
            var sum = 0f;
            foreach (var item in surface.GetCoordinates())
            {
                sum += item._z;
            }
            return sum / NumberOfPoints;
        }
    }

    public int Dim => 2;

    public Point3D CalcCentr()
    {
        return surface.CalcCentr();
    }

    public Point3D CalcNormal()
    {
        return surface.CalcNormal();
    }

    public int CompareTo(IModelObject? other)
    {
        // Ordered by Number, as model objects are.
        return Number.CompareTo(other!.Number);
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
        return surface.GetCoordinates();
    }

    public int GetHashCode(IModelObject obj)
    {
        return obj.Number;
    }

    public IEnumerable<ResultSurface> GetSurfaces()
    {
        yield return surface;
    }

    /// <summary>
    /// Passes the number on to the wrapped surface; this figure's Number property is left
    /// unchanged.
    /// </summary>
    public void SetNumber(int number)
    {
        surface.SetNumber(number);
    }

    public IEnumerable<ResultPoint> GetVertexes()
    {
        return surface.GetVertexes();
    }
}

/// <summary>
/// A displaced vertex position paired with its node's result value, used as input for band
/// building.
/// </summary>
public class ResultItem
{
    public Point3D Coord { get; set; }
    public float Value { get; set; }

    public ResultItem(Point3D coord, float value)
    {
        Coord = coord;
        Value = value;
    }

    public ResultItem()
    {
    }

    public override string ToString()
    {
        return $"{Coord} : {Value}";
    }
}

public class ResultsFieldsCreator
{
    /// <summary>
    /// Multiplies displacement values before they are added to the node positions; the default of 0
    /// makes every displacement component zero.
    /// </summary>
    public int ScaleFactor { get; set; }
	/// <summary>
	/// Legend ranges stored by SetScaleItems; null until that call.
	/// </summary>
	ItemRange[] itemRanges = default!;
	public IEnumerable<ILineObject<IPoint>> CreateLineObjects(Result result, ObjType objsType, string resDescr, ILineObject<Node> beamElement)
	{
		var LGC = new LineGradientsCreator();
        throw new NotImplementedException();
    }

    /// <summary>
    /// One table supplies both displacements and values. resDescr selects the value column and also
    /// decides which displacement axes GetNodeDispls applies.
    /// </summary>
    public IEnumerable<ResultFigure> CreateSurfaceObjects(Result result, string table, string resDescr,
                                                          IEnumerable<ISurfaceElement> surfaceObjects)
    {
        var gradientsCreator = new SurfaceGradientsCreator();
        List<ResultFigure> outList = [];
        foreach (ISurfaceElement surfaceElement in surfaceObjects)
        {

            if (surfaceElement.ViewState)
            {
                foreach (ElementSurface surface in surfaceElement.GetSurfaces())
                {
                    if (surface.ViewState)
                    {
                        var resItems = new List<ResultItem>();
                        foreach (var nd in surface.GetVertexes())
                        {
                            var nodeDispl = GetNodeDispls(resDescr, nd.Number, result, table);
                            var resItem = new ResultItem();
                            resItem.Coord = nd.Position.Sum(nodeDispl);
                            resItem.Value = result.GetValue(table, nd.Number, resDescr);
                            resItems.Add(resItem);
                        }
                        // A surface with more than three vertices is split along its 0 to 2
                        // diagonal into triangles 0-1-2 and 0-2-3 before banding.
                        if (resItems.Count > 3)
                        {
                            var items = gradientsCreator.CreateGradientObjects(itemRanges, [resItems[0], resItems[1], resItems[2]]);
                            outList.AddRange(items);
                            items = gradientsCreator.CreateGradientObjects(itemRanges, [resItems[0], resItems[2], resItems[3]]);
                            outList.AddRange(items);
                        }
                        else
                        {
                            var items = gradientsCreator.CreateGradientObjects(itemRanges, resItems);
                            outList.AddRange(items);
                        }
                    }
                }
            }
        }
        return outList;
    }

    /// <summary>
    /// Rejects an empty array because band building reads the first and last ranges. The array is
    /// stored by reference, not copied.
    /// </summary>
    public void SetScaleItems(ItemRange[] itemRanges)
    {
        if (itemRanges.Length == 0)
        {
            throw new Exception("Последовательность не содержит диапазонов");
        }
        this.itemRanges = itemRanges;
    }
    /// <summary>
    /// For the result column X, Y or Z only that axis is displaced; any other column name displaces
    /// along all three axes, and a missing table yields new Point3D(). Example: nodeRes "Y", a Y
    /// value of 0.002 and ScaleFactor 500 give (0, 1, 0).
    /// </summary>
    private Point3D GetNodeDispls(string nodeRes, int nodeNumber, Result result, string table)
    {
        if (result.ContainsTable(table))
        {
            if (nodeRes == "X")
            {
                return new Point3D(result.GetValue(table, nodeNumber, "X") * ScaleFactor, 0, 0);
            }
            else if (nodeRes == "Y")
            {
                return new Point3D(0, result.GetValue(table, nodeNumber, "Y") * ScaleFactor, 0);
            }
            else if (nodeRes == "Z")
            {
                return new Point3D(0, 0, result.GetValue(table, nodeNumber, "Z") * ScaleFactor);
            }
            else
            {
                var resX = result.GetValue(table, nodeNumber, "X") * ScaleFactor;
                var resY = result.GetValue(table, nodeNumber, "Y") * ScaleFactor;
                var resZ = result.GetValue(table, nodeNumber, "Z") * ScaleFactor;
                return new Point3D(resX, resY, resZ);
            }
        }
        return new Point3D();
    }
}

public class LineGradientsCreator : IGradientsCreator<ILineObject<IPoint>>
{
    public IEnumerable<ILineObject<IPoint>> CreateGradientObjects(ItemRange[] itemRanges, Color[] colors, 
        List<Point3D> nodesCoords, List<float> nodesResults)
    {
        throw new NotImplementedException();
    }
}
