/*
 * Declares the contract for one named, numbered set of model objects. IObjectsSet<T> maps integer
 * numbers to objects as a dictionary. Through ISetInfo it also gives per-object text, coordinates
 * and centre points, and through ISetView it gives display colour, view mode and visibility.
 * ViewMode lists the ways a set can be drawn.
 */
using System.Drawing;
using Geometry;
using Model.ObjectsCollections;

namespace Model.Interfaces.ObjectsCollections;

/// <summary>
/// ISetView is listed both directly and through ISetInfo, and C# merges the two into one set of
/// members.
/// </summary>
public interface IObjectsSet<T> : ISetInfo, ISetView, IEnumerable<KeyValuePair<int, T>>, IDictionary<int, T> where T : IModelObject
{
    public void ClearNotExisted();
    public void Append(IObjectsSet<T> appSet);

    public void ClearWithExistState();
}

public interface ISetInfo : ISetView
{
    public string Name { get; }
    public int Number { get; set; }
    public ObjType ObjType { get; }
    public int NumberOfObjects { get; }

    public string GetObjectInfo(int number);

    public IEnumerable<string> GetObjectsInfo();

    public IEnumerable<Point3D> GetCoords(int number);

    public Point3D GetCentr(int number);

    public IEnumerable<int> GetNumbers();
}

public interface ISetView
{
    public Color Color { get; }
    public ViewMode ViewMode { get; }
    public bool ViewState { get; }
    public void SetColor(Color color);
    public void SetColor(Color color, int number);
    public void SetBackColor(int number);
    public void SetBackColor();
    public void SetViewMode(ViewMode viewMode);
    public bool GetViewState(int number);
    public void SetViewState(int number, bool viewState);
    public void SetViewState(bool viewState);
}

public enum ViewMode
{
    Point,
    Line,
    Surface,
    LineSurface,
    Own,
    Material
}
