/*
 * A mesh node: a position plus the list of elements that use it. Elements keep that list current
 * themselves through AddElement and RemoveElement. Deleting a node cascades the deletion to those
 * elements.
 */
using Geometry;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using System.Collections.Generic;
using System.Drawing;

namespace Model.MeshObjects;

public class Node : ModelObject, IPoint
{
    public Point3D Position { get; set; }

    public IElement this[int elemInd]
    {
        get
        {
            return elements[elemInd];
        }
    }

    private List<IElement> elements = new List<IElement>();

    public Point3D Normal { get; set; } = new Point3D();

    public override ObjType ObjType { get; } = ObjType.Узел;

    public override int NumberOfPoints { get; } = 1;
    public override bool ExistState
    {
        get
        {
            return base.ExistState;
        }
        set
        {
            base.ExistState = value;
            if (value == false)
            {
                // The loop runs backwards because each element's ExistState setter calls
                // RemoveElement on this node, shrinking the list during the loop. A forward index
                // would skip elements.
                for (int i = elements.Count - 1; i >= 0; i--)
                {
                    elements[i].ExistState = false;

                }
            }
        }
    }

    public Node(int number, Point3D position) : base(number)
    {
        Position = position;
        Color = Color.FromArgb(0, 0, 255);
    }

    public void AddElement(IElement element) => elements.Add(element);

    /// <summary>
    /// List.Remove drops only the first occurrence and ignores an element that is not present.
    /// </summary>
    public void RemoveElement(IElement element) => elements.Remove(element);

    public IEnumerable<IElement> GetElements()
    {
        foreach (var element in elements)
        {
            yield return element;
        }
    }
    #region IModelObject
    public override IEnumerable<Point3D> GetCoordinates()
    {
        yield return Position;
    }

    public override string ToString() => $"{base.ToString()} : {Position}";

    /// <summary>
    /// Returns a new Point3D with the same coordinates.
    /// </summary>
    public override Point3D CalcCentr()
    {
        return new Point3D(Position._x, Position._y, Position._z);
    }
    #endregion
}
