/*
 * Builds a model from a mesh text file read line by line: a count line, then exactly that many
 * node lines and element lines. Nodes are read first so that element lines can look up their nodes
 * by number. Each element's type code selects its class and collection, and all elements of one
 * dimension go into a single set named after the object type. A file shorter than its counts, or
 * an unknown type code, stops the load with an exception.
 */
using System.Globalization;
using Geometry;
using Model.Events;
using Model.Interfaces;
using Model.MeshObjects;

namespace Model.IO
{
    /// <summary>
    /// Читает сетку, экспортированную Salome в формат DAT: строка с числом узлов и элементов,
    /// строки узлов "номер x y z", строки элементов "номер код узлы...", где код - размерность
    /// и число узлов (102, 203, 204, 304, 306, 308).
    /// </summary>
    public class LoadModelFromSalomeFile : IModelLoader
    {
        public event Action<object, ILoaderEventArgs> LoadEvent;

        public IModelData Load(string path)
        {
            var model = new ModelData();
            using var reader = new StreamReader(path);
            var counts = ReadTokens(reader);
            // Only the first two tokens of the count line are used; any further tokens are
            // ignored.
            int nodesCount = int.Parse(counts[0]);
            int elementsCount = int.Parse(counts[1]);

            LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка узлов..."));
            for (int i = 0; i < nodesCount; i++)
            {
                var s = ReadTokens(reader);
                var position = new Point3D(ParseFloat(s[1]), ParseFloat(s[2]), ParseFloat(s[3]));
                model.ObjectData.NodesSet.Add(int.Parse(s[0]), new Node(int.Parse(s[0]), position));
            }

            LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка элементов..."));
            for (int i = 0; i < elementsCount; i++)
            {
                var s = ReadTokens(reader).Select(int.Parse).ToArray();
                int number = s[0];
                // Tokens after the element number and the type code are node numbers.
                var nodes = s.Skip(2).Select(n => model.ObjectData.NodesSet[n]).ToArray();
                // The code is dimension × 100 plus node count; for example, 204 is a 2D element
                // with 4 nodes and becomes a Quad.
                switch (s[1])
                {
                    case 102:
                        // The set name is the type name, so every 1D element lands in the same
                        // set, and likewise for 2D and 3D.
                        model.ObjectData.E1DCollection.Add(ObjType.Элемент1D.ToString(), new Beam(number, nodes));
                        break;
                    case 203:
                        model.ObjectData.E2DCollection.Add(ObjType.Элемент2D.ToString(), new Triangle_c(number, nodes));
                        break;
                    case 204:
                        model.ObjectData.E2DCollection.Add(ObjType.Элемент2D.ToString(), new Quad(number, nodes));
                        break;
                    case 304:
                        model.ObjectData.E3DCollection.Add(ObjType.Элемент3D.ToString(), new Tetra_c(number, nodes));
                        break;
                    case 306:
                        model.ObjectData.E3DCollection.Add(ObjType.Элемент3D.ToString(), new Penta(number, nodes));
                        break;
                    case 308:
                        model.ObjectData.E3DCollection.Add(ObjType.Элемент3D.ToString(), new Hexa(number, nodes));
                        break;
                    default:
                        throw new Exception($"Элемент {number}: неизвестный тип {s[1]}");
                }
            }
            return model;
        }

        private static string[] ReadTokens(StreamReader reader)
        {
            // A missing line means the file ended before the declared number of lines was read.
            var line = reader.ReadLine() ?? throw new Exception("Файл сетки обрывается раньше заявленного числа строк");
            // A null separator splits on any whitespace, so tabs and repeated spaces are both
            // accepted.
            return line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// NumberStyles.Float accepts exponents such as 1.5E-3, and invariant culture fixes the
        /// decimal point.
        /// </summary>
        private static float ParseFloat(string s) => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }
}
