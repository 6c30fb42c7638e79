/*
 * Reads a mesh model from a whitespace-separated text file whose sections start with header lines
 * containing BEGIN_NODES, BEGIN_ELEMENTS or BEGIN_GROUPS, with the row count in the header's
 * second field. Load scans the lines and passes the reader to the matching section reader, which
 * consumes exactly that many following rows. Nodes and elements go into two dictionaries keyed by
 * the numbers written in the file, and later sections resolve references through them, so nodes
 * must come before elements and both before groups. Group rows become named groups or coloured
 * object sets, and LoadEvent reports progress as each section starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Model.Events;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Geometry;
using Model.MeshObjects;
using Model.ObjectsCollections;

namespace Model.IO
{
    public class LoadModelFromASCIITextFile_v2 : IModelLoader
    {
        public event Action<object, ILoaderEventArgs> LoadEvent;

        /// <summary>
        /// Lookup tables keyed by file numbers, shared by the section readers during one Load and
        /// cleared after it; a repeated number makes Dictionary.Add throw.
        /// </summary>
        Dictionary<int, Node> allNodes = new Dictionary<int, Node>();
        Dictionary<int, IElement> allElements = new Dictionary<int, IElement>();

        public IModelData Load(string path)
        {
            ModelData data = new ModelData();

            using (StreamReader sr = new StreamReader(path))
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    // Split() with no arguments keeps empty entries, so the header count is found
                    // in ss[1] only when single separators are used.
                    string[] ss = line.Split();
                    // The checks are separate ifs, not else branches; each section reader moves
                    // the same StreamReader past its rows before scanning resumes.
                    if (line.Contains("BEGIN_NODES"))
                    {
                        // ReadNodes is a lazy iterator, so its rows are read only as this foreach
                        // pulls each node.
                        var nodes = ReadNodes(sr, int.Parse(ss[1]));
                        // NodesSet is keyed by node.Number, which is the zero-based row position:
                        // a first row numbered 101 is stored here under 0 but in allNodes under
                        // 101.
                        foreach (var node in nodes)
                        {
                            ((IDictionary<int, Node>)data.ObjectData.NodesSet).Add(node.Number, node);
                        }

                    }
                    if (line.Contains("BEGIN_ELEMENTS"))
                    {
                        ReadElements(sr, int.Parse(ss[1]), data);
                    }
                    if (line.Contains("BEGIN_GROUPS"))
                    {
                        ReadGroup(sr, int.Parse(ss[1]), data);
                    }
                }

            }
            allNodes.Clear();
            allElements.Clear();
            return data;
        }


        private IEnumerable<Node> ReadNodes(StreamReader reader, int count)
        {
            LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка узлов..."));
            for (int i = 0; i < count; i++)
            {
                string[] ss = reader.ReadLine().Split();
                var num = int.Parse(ss[0]);
                // Coordinates are the fields from index 6 on, parsed with the invariant culture so
                // a dot is the decimal separator; the first three become x, y, z.
                float[] ns = ss.Skip(6).Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture))
                    .ToArray();
                var res = new Node(i, new Point3D(ns[0], ns[1], ns[2]));
                allNodes.Add(num, res);
                yield return res;
            }
        }

        private void ReadElements(StreamReader reader, int count, ModelData model)
        {
            LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка элементов..."));
            if (model.ObjectData.GetAllElements().Count() > 0)
            {
                model.ObjectData.GetMaxElementNumber();
            }
            for (int i = 0; i < count; i++)
            {
                string[] ss = reader.ReadLine().Split();
                int num = int.Parse(ss[0]);
                int type = int.Parse(ss[1]);
                // Node references start at field 5 and go through allNodes, so an unknown or not
                // yet loaded node number throws KeyNotFoundException.
                Node[] res = ss.Skip(5).Select(int.Parse).Select(j => allNodes[j]).ToArray();
                var element = GetElementByType(res, model, type, num);
                // The element is kept in allElements, from which ReadGroup later puts it into sets
                // or groups.
                allElements.Add(num, element);
            }
        }

        /// <summary>
        /// Maps the numeric type code to an element class, e.g. 3008 gives a Hexa and 1002 a Beam;
        /// any other code throws ArgumentException.
        /// </summary>
        private Element GetElementByType(Node[] nodes, ModelData model, int type, int elNumber)
        {
            switch (type)
            {
                case 3006:
                    return new Penta(elNumber, nodes);
                case 3008:
                    return new Hexa(elNumber, nodes);
                case 3004:
                    return new Tetra(elNumber, nodes);
                case 2004:
                    return new Quad(elNumber, nodes);
                case 2003:
                    return new Triangle(elNumber, nodes);
                case 1002:
                    return new Beam(elNumber, nodes);
            }

            throw new ArgumentException($"Unable to recognize element of type {type}");
        }

        private void ReadGroup(StreamReader reader, int count, ModelData model)
        {
            LoadEvent?.Invoke(this, new LoaderEventArgs("Загрузка группы объектов "));

            // One generator per call gives each set in this section its own random RGB colour.
            Random random = new Random();

            for (int i = 0; i < count; i++)
            {
                string s = reader.ReadLine();
                string collectionType = GetCollectionType(s);
                // Quoted text may hold spaces, so each quoted run becomes one token before
                // splitting, which keeps the field positions fixed.
                string new_s = ReplaceQuotes(s);
                string[] strs = new_s.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string name = strs[1];
                // Object numbers start at field 7; the query is lazy, so the strings are parsed
                // again each time nums is enumerated.
                var nums = strs.Skip(7).Select(int.Parse);
                ObjType type;
                // A "2" in field 2 marks element references, and the row takes the type of its
                // first element; any other value means nodes.
                if (strs[2] == "2")
                {
                    type = allElements[nums.First()].ObjType;
                }
                else
                {
                    type = ObjType.Узел;
                }
                if (collectionType == "COLLECTOR_ID")
                {
                    CreateGroup(model, name, nums, type); 
                    continue;
                }
                var color = Color.FromArgb(random.Next(256), random.Next(256), random.Next(256));
                CreateSet(model, name, type, color, nums);
            }
        }

        /// <summary>
        /// 1D sets are built here and drawn as lines; 2D and 3D sets are created by name in their
        /// collection, fetched back and drawn with lines and surfaces. Any type other than 1D or 2D
        /// falls through to the 3D collection.
        /// </summary>
        private void CreateSet(ModelData model, string setName, ObjType objsType, Color color,
            IEnumerable<int> numbers)
        {
            if (objsType == ObjType.Элемент1D)
            {
                ObjectsSet<Beam> newBeamSet = new ObjectsSet<Beam>(setName);
                FillSet<Beam>(newBeamSet, numbers);
                newBeamSet.SetViewMode(ViewMode.Line);
                newBeamSet.SetColor(color);
                model.ObjectData.E1DCollection.Add(newBeamSet);
                return;
            }

            if (objsType == ObjType.Элемент2D)
            {
                model.ObjectData.E2DCollection.Add(setName);
                var set = model.ObjectData.E2DCollection[setName];

                FillSet<Element2D>(set, numbers);
                set.SetViewMode(ViewMode.LineSurface);
                set.SetColor(color);
                return;
            }

            model.ObjectData.E3DCollection.Add(setName);
            var set3D = model.ObjectData.E3DCollection[setName];
            FillSet<Element3D>(set3D, numbers);
            set3D.SetViewMode(ViewMode.LineSurface);

            set3D.SetColor(color);
        }

        /// <summary>
        /// Each element is cast to T, so a row mixing element kinds throws InvalidCastException;
        /// the set is keyed by the element's own Number.
        /// </summary>
        private void FillSet<T>(ObjectsSet<T> set, IEnumerable<int> numbers) where T : IElement
        {
            foreach (var num in numbers)
            {
                IElement el = allElements[num];
                set.Add(el.Number, (T)el);
            }
        }

        private void CreateGroup(ModelData model, string groupName, IEnumerable<int> numbers, ObjType objsType)
        {
            IEnumerable<IModelObject> nodes;
            if (objsType == ObjType.Узел)
            {
                // The lookups are deferred until the sequence is enumerated.
                nodes = numbers.Select(x => allNodes[x]).Cast<IModelObject>();
            }
            else
            {
                nodes = numbers.Select(x => allElements[x]).Cast<IModelObject>();
            }
            model.GroupData.Create(groupName, nodes);
        }

        private string GetCollectionType(string source)
        {
            // Only the first quoted substring decides the kind; a line with no quotes makes
            // matches[0] throw ArgumentOutOfRangeException.
            Regex rgx = new Regex("\".*?\"");
            MatchCollection matches = rgx.Matches(source);
            string s1 = matches[0].Value;
            if (s1.Contains("COLLECTOR_ID"))
            {
                return "COLLECTOR_ID";
            }
            else
            {
                return "Part_ID";
            }
        }

        private string ReplaceQuotes(string source)
        {
            string result = string.Empty;
            Regex rgx = new Regex("\".*?\"");
            MatchCollection matches = rgx.Matches(source);
            // Each pass replaces every occurrence of that quoted text, e.g. a "x y" b becomes a
            // Quotes b; with no match the empty string is returned, a case GetCollectionType has
            // already thrown on.
            foreach (Object obj in matches)
            {
                result = source.Replace(obj.ToString(), "Quotes");
                source = result;
            }
            return result;
        }
    }
}
