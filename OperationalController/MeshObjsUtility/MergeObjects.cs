/*
 * Collapses each group of node numbers onto the group's first node. Every element using a later
 * node in the group is repointed to the first node, and the later node is then removed from the
 * set. The input has the shape of the groups FindCoincidentObjects returns.
 */
using Model.Interfaces.MeshObjects;
using Model.Interfaces;
using Model.MeshObjects;
using System.Collections.Generic;
using Model.Interfaces.ObjectsCollections;

namespace OperationalController.MeshObjsUtility
{
    public class MergeObjects : IObjectsMerger
    {
        public void Merge(List<List<int>> numbers, IObjectsSet<Node> nodes)
        {
            for (int i = 0; i < numbers.Count; i++)
            {
                // An empty inner list throws here. If the first node is missing from the set, the
                // whole group is skipped; missing later members are skipped one by one.
                int firstPointNumber = numbers[i][0];
                if (nodes.ContainsKey(firstPointNumber))
                {
                    Node firstPoint = nodes[firstPointNumber];
                    for (int j = 1; j < numbers[i].Count; j++)
                    {
                        int secondPointNumber = numbers[i][j];
                        if (nodes.ContainsKey(secondPointNumber))
                        {
                            Node secondPoint = nodes[secondPointNumber];
                            // The element's slot is found before it is replaced, since
                            // GetNodeIndex looks up the old node; replacing it relinks both nodes.
                            foreach (IElement el in secondPoint.GetElements().ToList())
                            {
                                int index = el.GetNodeIndex(secondPoint);
                                el[index] = firstPoint;
                            }
                            _ = nodes.Remove(secondPointNumber);
                        }                        
                    }                      
                }
            }
        }
    }
}
