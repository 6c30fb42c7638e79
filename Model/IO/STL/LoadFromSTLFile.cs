/*
 * Builds a triangle-only model from ASCII STL by reacting to two kinds of line. Each vertex line
 * adds a node to the current facet, and each endfacet line turns the three collected nodes into a
 * triangle. Vertices with equal coordinates share one node through a dictionary keyed by position.
 * All other lines, normals included, are ignored.
 */
using System.Globalization;
using Geometry;
using Model.Events;
using Model.Interfaces;
using Model.MeshObjects;

namespace Model.IO.STL
{
    /// <summary>
    /// Читает текстовый STL: совпадающие вершины становятся одним узлом, каждая грань - треугольником.
    /// </summary>
    public class LoadFromSTLFile : IModelLoader
    {
        public event Action<object, ILoaderEventArgs> LoadEvent;

        public IModelData Load(string path)
        {
            LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка STL..."));
            var model = new ModelData();
            // Maps positions to nodes already created, so a repeated vertex reuses its node.
            var nodes = new Dictionary<Point3D, Node>();
            var facet = new List<Node>();
            int elementNumber = 1;
            foreach (var line in File.ReadLines(path))
            {
                var s = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (s.Length == 4 && s[0] == "vertex")
                {
                    var point = new Point3D(ParseFloat(s[1]), ParseFloat(s[2]), ParseFloat(s[3]));
                    if (!nodes.TryGetValue(point, out var node))
                    {
                        // Nodes are numbered 1, 2, 3 and so on, in order of first appearance.
                        node = new Node(nodes.Count + 1, point);
                        nodes.Add(point, node);
                        model.ObjectData.NodesSet.Add(node.Number, node);
                    }
                    facet.Add(node);
                }
                else if (s.Length > 0 && s[0] == "endfacet")
                {
                    // A facet must contain exactly three vertices; otherwise the load stops.
                    if (facet.Count != 3)
                    {
                        throw new Exception($"Грань {elementNumber} содержит {facet.Count} вершин вместо 3");
                    }
                    // Triangles are numbered from 1, and all of them go into one 2D set.
                    model.ObjectData.E2DCollection.Add(ObjType.Элемент2D.ToString(), new Triangle_c(elementNumber++, facet.ToArray()));
                    facet.Clear();
                }
            }
            return model;
        }

        private static float ParseFloat(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
