/*
 * Rebuilds a model from the UTF-16 project text by scanning trimmed lines for section headers.
 * Load hands each header to a reader that consumes lines up to the matching '#' marker and leaves
 * the index just after it; any other line is skipped one at a time. Nodes must come before the
 * element sections, because element lines look nodes up by number. Elements must come before
 * groups, because group members are found in the model data. Scanning stops at the "Проект" line
 * or at the end of the file.
 */
using System.Drawing;
using System.Globalization;
using System.Text;
using Geometry;
using Model.Events;
using Model.GroupsData;
using Model.Interfaces;
using Model.Interfaces.ObjectsCollections;
using Model.MeshObjects;
using Model.ObjectsCollections;

namespace Model.IO
{
    /// <summary>
    /// Читает модель из текстового файла проекта, записанного <see cref="SaveModelToBPFTextFile"/>;
    /// чтение заканчивается там, где начинается раздел "Проект".
    /// </summary>
    public class LoadModelFromBPFTextFile : IModelLoader
    {
        public event Action<object, ILoaderEventArgs> LoadEvent;

        public IModelData Load(string path)
        {
            var model = new ModelData();
            // Encoding.Unicode matches the saver. Trimming lets header and marker comparisons
            // ignore surrounding spaces.
            var lines = File.ReadAllLines(path, Encoding.Unicode).Select(x => x.Trim()).ToList();
            int i = 0;
            // Every branch of the switch advances i, so the loop always ends.
            while (i < lines.Count && lines[i] != "Проект")
            {
                switch (lines[i])
                {
                    case "Узлы":
                        LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка узлов..."));
                        foreach (var line in ReadSection(lines, ref i, "#Узлы"))
                        {
                            var s = Split(line);
                            var position = new Point3D(ParseFloat(s[1]), ParseFloat(s[2]), ParseFloat(s[3]));
                            // Line layout is "number x y z"; the number serves both as the set key
                            // and as the node's own number.
                            model.ObjectData.NodesSet.Add(int.Parse(s[0]), new Node(int.Parse(s[0]), position));
                        }
                        break;
                    case "Элемент1D":
                        LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка элементов 1D..."));
                        ReadSets(model, lines, ref i, "#Элемент1D", model.ObjectData.E1DCollection, (n, nodes) => new Beam(n, nodes));
                        break;
                    case "Элемент2D":
                        LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка элементов 2D..."));
                        // Three node numbers make a Triangle_c; any other count makes a Quad.
                        ReadSets(model, lines, ref i, "#Элемент2D", model.ObjectData.E2DCollection,
                            (n, nodes) => nodes.Length == 3 ? new Triangle_c(n, nodes) : new Quad(n, nodes));
                        break;
                    case "Элемент3D":
                        LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка элементов 3D..."));
                        ReadSets(model, lines, ref i, "#Элемент3D", model.ObjectData.E3DCollection, Create3D);
                        break;
                    case "Группы":
                        LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка групп..."));
                        ReadGroups(model, ReadSection(lines, ref i, "#Группы").ToList());
                        break;
                    default:
                        i++;
                        break;
                }
            }
            return model;
        }

        /// <summary>
        /// Picks the solid by node count: 4 gives Tetra_c, 6 gives Penta and 8 gives Hexa; any
        /// other count throws.
        /// </summary>
        private static Element3D Create3D(int number, Node[] nodes)
        {
            switch (nodes.Length)
            {
                case 4:
                    return new Tetra_c(number, nodes);
                case 6:
                    return new Penta(number, nodes);
                case 8:
                    return new Hexa(number, nodes);
            }
            throw new Exception($"Элемент {number}: неизвестный объемный элемент из {nodes.Length} узлов");
        }

        /// <summary>
        /// Lines after the section header up to its end marker; i is left after the marker.
        /// </summary>
        private static List<string> ReadSection(List<string> lines, ref int i, string end)
        {
            // Skips the header line; the section body begins on the next line.
            var start = ++i;
            while (i < lines.Count && lines[i] != end)
            {
                i++;
            }
            // A missing end marker throws instead of treating the rest of the file as the section.
            if (i == lines.Count)
            {
                throw new Exception($"Не найден конец раздела {end}");
            }
            return lines.GetRange(start, i++ - start);
        }

        private static void ReadSets<T>(ModelData model, List<string> lines, ref int i, string end,
            IObjectsCollection<T> collection, Func<int, Node[], T> create) where T : Element
        {
            ObjectsSet<T> set = null;
            // Blank lines inside the section are ignored.
            foreach (var line in ReadSection(lines, ref i, end).Where(x => x.Length > 0))
            {
                var s = Split(line);
                // A set line has the form "Набор argb mode name"; the name is the rest of the
                // line, so it may contain spaces.
                if (s[0] == "Набор")
                {
                    set = new ObjectsSet<T>(string.Join(" ", s.Skip(3)));
                    // The colour is a signed ARGB integer, parsed with invariant culture to match
                    // how the saver writes it.
                    set.SetColor(Color.FromArgb(int.Parse(s[1], CultureInfo.InvariantCulture)));
                    set.SetViewMode(Enum.Parse<ViewMode>(s[2]));
                    collection.Add(set);
                    continue;
                }
                // An element line is its number followed by node numbers, and it goes into the
                // last opened set, so a set line must come before the first element.
                var numbers = s.Select(int.Parse).ToArray();
                var nodes = numbers.Skip(1).Select(n => model.ObjectData.NodesSet[n]).ToArray();
                set.Add(numbers[0], create(numbers[0], nodes));
            }
        }

        private static void ReadGroups(ModelData model, List<string> lines)
        {
            // Groups come as pairs of lines, a header "Группа number type name" and a line of
            // member numbers; an unpaired last line is ignored.
            for (int j = 0; j + 1 < lines.Count; j += 2)
            {
                var s = Split(lines[j]);
                var objType = Enum.Parse<ObjType>(s[2]);
                var group = new Group(int.Parse(s[1]), string.Join(" ", s.Skip(3)), objType);
                // Members that cannot be found for the group's object type are dropped instead of
                // failing the load.
                group.AddRange(Split(lines[j + 1]).Select(n => model.ObjectData.Find(objType, int.Parse(n))).Where(x => x != null));
                model.GroupData.Add(group);
            }
        }

        /// <summary>
        /// RemoveEmptyEntries absorbs repeated spaces between tokens.
        /// </summary>
        private static string[] Split(string line) => line.Split(' ', StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Invariant culture makes a decimal point parse the same on any locale.
        /// </summary>
        private static float ParseFloat(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Новый вариант формата проекта; раскладка файла та же, что у <see cref="LoadModelFromBPFTextFile"/>.
    /// </summary>
    public class LoadModelFromBPF2TextFile : LoadModelFromBPFTextFile
    {
    }
}
