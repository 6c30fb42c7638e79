/*
 * Builds volume elements by sweeping a flat layer of triangles and quads around an axis in equal
 * angle steps. Both Extrude methods sort and copy the first layer and make one rotation matrix for
 * a single step. They then call CreateNextLayer again and again to rotate the current layer, and
 * pass each pair of neighbouring layers to CreateLayerTetrahedrons or CreateTransfiniteLayer. The
 * result holds one element list per step. New nodes take numbers from the shared nodeTag counter
 * and are added to Nodes, so numbering carries on across calls.
 */
namespace OperationalController.MeshObjsCreator;

using Geometry;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using System.Numerics;

/// <summary>
/// Экструзия поворотом
/// </summary>
public class RotateExtruder : MeshExtruder
{
    /// <summary>
    /// Exposes the base counters by reference, so a caller can read or preset the next node and
    /// element numbers that the extrusion will use.
    /// </summary>
    public ref int NodeTag => ref nodeTag;
    public ref int ElementTag => ref elementTag;

    /// <summary>
    /// Экструзия поворота
    /// </summary>
    /// <param name="curLayer">Первый слой</param>
    /// <param name="radAngle">Угол поворота (Радианы)</param>
    /// <param name="origin">Ось вращения</param>
    /// <param name="rotAxis">Вектор оси вращения</param>
    /// <param name="segments">Количество слоёв</param>
    /// <returns>Массив слоёв по 3D элементам</returns>
    /// <exception cref="ArgumentException">Количество сегментов меньше 1</exception>
    public List<List<Element3D>> Extrude(
    IEnumerable<Element2D> curLayer,
    float radAngle,
    Vector3 origin,
    Vector3 rotAxis,
    int segments = 8)
    {
        if (segments < 1)
            throw new ArgumentException("Количество сегментов не должно быть меньше 1");

        // Normalize gives NaN components for a zero vector, so the axis must not be zero.
        rotAxis = Vector3.Normalize(rotAxis);

        List<List<Element3D>> meshElements = [];
        curLayer = SortFirstLayer(curLayer);
        var firstLayer = CreateCopy(curLayer);
        curLayer = firstLayer;

        // Angles outside 0 to 2π are clamped: for example, 7 rad becomes 2π and a negative angle
        // becomes 0.
        radAngle = float.Clamp(radAngle, 0.0f, MathF.PI * 2.0f);
        float curAngle = radAngle / segments;

        // System.Numerics multiplies row vectors, so the left matrix applies first. Points are
        // shifted so that origin sits at zero, rotated by one step, then shifted back. For
        // example, π with 4 segments gives a step of π/4.
        var transform = Matrix4x4.CreateTranslation(-origin) *
            Matrix4x4.CreateFromAxisAngle(rotAxis, curAngle) *
            Matrix4x4.CreateTranslation(origin);

        List<Element2D> nextLayer = new List<Element2D>();
        for (int i = 0; i < segments; i++)
        {
            // On the last step of a full turn (angle within 0.01 of 2π), no new layer is made and
            // the sweep closes onto the first layer, so the seam shares nodes instead of copying
            // them. For example, 2π with 8 segments creates 7 new layers.
            nextLayer = (i != segments - 1) || (MathF.Abs(2.0f * MathF.PI - radAngle) >= 0.01) ?
                CreateNextLayer(curLayer, transform) : firstLayer;

            List<Element3D> curLayerMeshElements = CreateLayerTetrahedrons(curLayer, nextLayer);
            meshElements.Add(curLayerMeshElements);
            curLayer = nextLayer;
        }

        return meshElements;
    }

    /// <summary>
    /// Экструзия поворотом из элементов четырёхугольных поверхностей
    /// </summary>
    /// <param name="curLayer">Первый слой</param>
    /// <param name="radAngle">Угол поворота (Радианы)</param>
    /// <param name="origin">Ось вращения</param>
    /// <param name="rotAxis">Вектор оси вращения</param>
    /// <param name="segments">Количество слоёв</param>
    /// <returns>Массив слоёв по 3D элементам</returns>
    /// <exception cref="ArgumentException">Количество сегментов меньше 1</exception>
    public List<List<Element3D>> ExtrudeTransfinite(
        IEnumerable<Element2D> curLayer,
        float radAngle,
        Vector3 origin,
        Vector3 rotAxis,
        int segments = 8)
    {
        if (segments < 1)
            throw new ArgumentException("Количество сегментов не должно быть меньше 1");

        rotAxis = Vector3.Normalize(rotAxis);

        List<List<Element3D>> meshElements = [];
        curLayer = SortFirstLayer(curLayer);
        var firstLayer = CreateCopy(curLayer);
        curLayer = firstLayer;
        // Unlike Extrude, the angle is not clamped here, so the step size and the full-turn test
        // use radAngle as given.
        float curAngle = radAngle / segments;

        var transform = Matrix4x4.CreateTranslation(-origin) *
            Matrix4x4.CreateFromAxisAngle(rotAxis, curAngle) *
            Matrix4x4.CreateTranslation(origin);

        List<Element2D> nextLayer = new List<Element2D>();
        for (int i = 0; i < segments; i++)
        {
            nextLayer = (i != segments - 1) || (MathF.Abs(2.0f * MathF.PI - radAngle) >= 0.01) ?
                CreateNextLayer(curLayer, transform) : firstLayer;

            List<Element3D> curLayerMeshElements = CreateTransfiniteLayer(curLayer, nextLayer);
            meshElements.Add(curLayerMeshElements);
            curLayer = nextLayer;
        }

        return meshElements;
    }

    private List<Element2D> CreateNextLayer(IEnumerable<Element2D> curLayer, Matrix4x4 transform)
    {
        List<Element2D> nextLayer = [];
        // Maps each old node number to its node in the next layer, so a node shared by several
        // elements is rotated only once and the new elements stay joined.
        Dictionary<int, Node> built = [];
        foreach (var el in curLayer)
        {
            List<Node> nodesSet = [];
            foreach (var node in el.GetVertexes())
            {
                if (!built.ContainsKey(node.Number))
                {
                    Vector4 pos = Vector4.Transform(
                        new Vector4(node.Position._x, node.Position._y, node.Position._z, 1.0f), transform);

                    // A node on the rotation axis maps onto itself, so it is reused rather than
                    // copied, and elements touching the axis share that node with the previous
                    // layer.
                    if (IsPointCoincident(node, pos))
                    {
                        built.Add(node.Number, node);
                        nodesSet.Add(node);
                    }
                    else
                    {
                        // nodeTag++ gives the new node the current counter value and advances the
                        // shared counter.
                        Node newNode = new(nodeTag++, new Point3D(pos.X, pos.Y, pos.Z));
                        Nodes.Add(newNode.Number, newNode);
                        built.Add(node.Number, newNode);
                        nodesSet.Add(newNode);
                    }
                }
                else
                {
                    nodesSet.Add(built[node.Number]);
                }
            }

            var newElArray = nodesSet.ToArray();
            // Three vertices make a triangle and any other count makes a quad; the new element
            // keeps the number of the element it came from.
            Element2D newEl = newElArray.Length != 3 ?
                new Quad(el.Number, newElArray) : new Triangle_c(el.Number, newElArray);

            nextLayer.Add(newEl);
        }

        return nextLayer;
    }

    private bool IsPointCoincident(Node node, Vector4 newPosition)
    {
        // Each axis is compared on its own with a 0.0001 tolerance, so this is a box test rather
        // than a distance test.
        bool xCoincides = Math.Abs(node.Position._x - newPosition.X) < 0.0001;
        bool yCoincides = Math.Abs(node.Position._y - newPosition.Y) < 0.0001;
        bool zCoincides = Math.Abs(node.Position._z - newPosition.Z) < 0.0001;

        return xCoincides && yCoincides && zCoincides;
    }
}
