/*
 * Builds maps from node number to the numbers of the visible elements (ViewState true) that use
 * that node, listing each element once per node in input order. One overload keeps only the nodes
 * in a given list; the other maps every vertex it meets.
 */
using Model.Interfaces;
using Geometry.Attribute;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using Geometry;

namespace OperationalController.MeshObjsUtility;
[Warning("Старайтесь использовать метод GetElements() в классе Node если нужно перебрать смежные элементы у узлов!")]
public class InterfacedNodesFinder : IInterfacedNodesFinder
{    
    /// <summary>
    /// nodes.Contains scans the list once per vertex, so a long filter list makes this overload
    /// slower than the unfiltered one.
    /// </summary>
    public Dictionary<int, List<int>> Find(List<int> nodes, IEnumerable<IElement>  elements)
    {
        Dictionary<int, List<int>> result = new();
        foreach (IElement element in elements)
        {
            if (element.ViewState)
            {
                foreach (Node? node in element.GetVertexes())
                {
                    if (nodes.Contains(node.Number))
                    {
                        if (!result.ContainsKey(node.Number))
                        {
                            result.Add(node.Number, new() { element.Number });
                        }
                        else if (!result[node.Number].Contains(element.Number))
                        {
                            result[node.Number].Add(element.Number);
                        }
                    }
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Example: visible element 5 on nodes 1, 2, 3 and visible element 7 on nodes 2, 3, 4 give {1:
    /// [5], 2: [5, 7], 3: [5, 7], 4: [7]}. A hidden element adds nothing, so nodes used only by
    /// hidden elements are absent.
    /// </summary>
    public Dictionary<int, List<int>> Find(IEnumerable<IElement> elements)
    {
        Dictionary<int, List<int>> result = new();
        foreach (IElement element in elements)
        {
            if (element.ViewState)
            {
                foreach (Node? node in element.GetVertexes())
                {
                    if (!result.ContainsKey(node.Number))
                    {
                        result.Add(node.Number, new() { element.Number });
                    }
                    else if (!result[node.Number].Contains(element.Number))
                    {
                        result[node.Number].Add(element.Number);
                    }
                }
            }
        }
        return result;
    }
}
