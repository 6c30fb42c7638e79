/*
 * Selects nodes and 2D elements by geometric rules and paints the chosen ones with a given colour.
 * One method follows a chain of nodes that keeps roughly one direction, one picks visible nodes
 * lying on a plane, and one floods across neighbouring 2D elements whose normals differ by at most
 * an angle. Each returns the chosen numbers.
 */
using Geometry;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Model.MeshObjects;
using System.Drawing;

namespace OperationalController.MeshObjsUtility
{
    public class SelectionHelper : ISelectionHelper
    {
        public List<int> SelectNodeInDirection(IObjectsData objectsData, float angleInGradus,int numbFirst, int numbSecond, Color color)
        {
            IDictionary<int, Node> nodesSet = objectsData.NodesSet;
            Node startPoint = nodesSet[numbFirst];
            Node currentPoint = nodesSet[numbSecond];
            // This starts as the first step's direction and becomes the latest step after each
            // accepted node, so the chain may bend by up to the angle at every step.
            Point3D vectorForCompare = currentPoint.Position.Sub(startPoint.Position);
            // Both start nodes are returned but not recoloured; the set also stops the walk from
            // revisiting a node.
            HashSet<int> searchedNodes = new() { numbFirst, numbSecond };
            Node targetFirstNode = currentPoint;
            bool isFound = true;
            while (isFound)
            {
                isFound = false;
                foreach (var item in targetFirstNode.GetElements())
                {
                    if (item.ViewState)
                    {
                        foreach (var node in item.GetVertexes())
                        {
                            Point3D? newVector = node.Position.Sub(targetFirstNode.Position);
                            // Rounding the cosine to two decimals keeps it inside Acos's domain
                            // when float error overshoots 1, and any cosine that rounds to 1.00
                            // counts as 0 degrees.
                            double val = Math.Acos(Math.Round(newVector.GetCosAngleVectors(vectorForCompare), 2));
                            if (val <= ConvertGradusToRadian(angleInGradus) && !searchedNodes.Contains(node.Number))
                            {
                                // The first matching vertex wins. Example: nodes at x = 0, 1, 2, 3
                                // with start 0, second 1 and a 10 degree limit pick 2 and then 3,
                                // and the walk stops when no unvisited vertex qualifies.
                                targetFirstNode = node;
                                vectorForCompare = newVector;
                                node.Color = color;
                                _ = searchedNodes.Add(node.Number);
                                isFound = true;
                                break;
                            }
                        }
                    }
                    if (isFound) break;
                }
            }
            return searchedNodes.ToList();
        }
        public List<int> SelectNodeInPlane(IObjectsData objectsData, Plane plane , Color color)
        {
            IDictionary<int, Node> nodes = objectsData.NodesSet;
            HashSet<int> result = new();
            foreach (var item in nodes.Values)
            {
                if (item.ViewState)
                {
                    // A PointPosition value within 0.01 of zero counts as lying on the plane;
                    // hidden nodes are skipped.
                    if (Math.Abs(plane.PointPosition(item.Position)) < 0.01)
                    {
                        item.Color = color;
                        result.Add(item.Number);
                    }
                }
            }
            return result.ToList();
        }
        /// <summary>
        /// Breadth-first flood from startNumber that compares each neighbour with the element it
        /// was reached from, not with the start. With a 10 degree limit, a strip whose faces each
        /// turn 5 degrees is therefore selected in full. The start element is added or coloured
        /// only if it is reached again as a neighbour.
        /// </summary>
        public List<int> SelectE2DInPlane(IObjectsData objectsData, float angleInGradus, int startNumber, Color color)
        {
            float rad = ConvertGradusToRadian(angleInGradus);
            IObjectsCollection<Element2D> objsCollect = objectsData.E2DCollection;
            Dictionary<int, List<int>> adjElements = GetAdjacentElements<IElement2D>(objsCollect.GetObjects());
            Queue<int> queue = new(); queue.Enqueue(startNumber);
            HashSet<int> result = new();
            while (queue.Count > 0)
            {
                int activeElementID = queue.Dequeue();
                Element2D activeElement = objsCollect.Find(activeElementID);
                // Only the first surface normal of each element takes part in the comparison.
                var actElSurfaces = activeElement.GetSurfacesNormals();
                foreach (int adjElID in adjElements[activeElementID])
                {
                    if (!result.Contains(adjElID))
                    {
                        Element2D adjElement = objsCollect.Find(adjElID);
                        var adjElSurfaces = adjElement.GetSurfacesNormals();
                        // The absolute cosine ignores normal orientation, so flipped neighbours
                        // still match; angles lie in 0 to 90 degrees. A cosine rounded past one
                        // is taken as one.
                        double angle = Math.Abs(Math.Acos(Math.Min(1, Math.Abs(Vector.GetCosAngleVectors(actElSurfaces.First(),adjElSurfaces.First())))));
                        if (angle <= rad)
                        {
                            _ = result.Add(adjElID);
                            queue.Enqueue(adjElID);
                            adjElement.Color = color;
                        }
                    }
                }
            }
            return result.ToList();
        }
        private Dictionary<int, List<int>> GetAdjacentElements<T>(IEnumerable<IElement> elements) where T : IElement
        {
            Dictionary<int, List<int>> result = new();
            foreach (var item in elements)
            {
                // Neighbours are elements of type T that share at least one node with this
                // element, regardless of ViewState.
                HashSet<int> adjElements = new();
                foreach (Node? node in item.GetVertexes())
                {
                    foreach (IElement? element in node.GetElements().Where(x=>x is T))
                    {
                        _ = adjElements.Add(element.Number);
                    }
                }
                result.Add(item.Number, adjElements.ToList());
            }
            return result;            
        }
        private float ConvertGradusToRadian(float angleInGradus)
        {
            // For example, 90 degrees gives π/2, about 1.5708.
            return angleInGradus * MathF.PI / 180f;
        }
    }
}
