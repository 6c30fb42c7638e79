/*
 * Reads a keyword-driven text mesh file into a ModelData, covering node sections, element sections
 * and node or element set sections that each start at a line beginning with "*". Load keeps the
 * whole file in the lines field and scans it, handing each recognised header to a reader that
 * reports how many lines it consumed, so the scan resumes at the next keyword. Nodes go into
 * NodesSet, elements go into the 1D, 2D or 3D collection under their set name and into a local
 * number-to-element map, and each set data line becomes a Group. Elements look nodes up by number,
 * and sets look up nodes or elements by number, so whatever a line cites must already have been
 * read above it.
 */
using Geometry;
using Model.Events;
using Model.GroupsData;
using Model.Interfaces;
using Model.MeshObjects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Group = Model.GroupsData.Group;

namespace Model.IO
{
    public class LoadModelFromINPTextFile : IModelLoader
    {
        public event Action<object, ILoaderEventArgs> LoadEvent;

        /// <summary>
        /// Matches an optional minus sign, digits, an optional fraction and an optional signed
        /// exponent, so "-1.5E-03" yields one token and "7, 0.5" yields "7" and "0.5"; digits
        /// inside words such as "N1" also match.
        /// </summary>
        private static string extractNumbersPattern = @"(-)?\d+(\.\d+([eE](-|\+)\d+)?)?";
        private static string extractElementTypePattern = @"(?<=TYPE=)\w+";
        /// <summary>
        /// The look-behind returns only the text after ELSET= or NSET=, so "ELSET=EALL" gives
        /// "EALL"; with no match, Value is an empty string.
        /// </summary>
        private static string extractGroupNamePattern = @"(?<=(EL|N)SET=)\w*";

        /// <summary>
        /// Shared by every reader, which index into it by absolute line number; it is filled at the
        /// start of Load.
        /// </summary>
        private string[] lines;

        public IModelData Load(string path)
        {
            ModelData modelData = new ModelData();
            // Filled by ReadElements and read by ReadGroups, since ModelData offers no lookup of
            // elements by number here.
            Dictionary<int, Element> indexToElement = new Dictionary<int, Element>();
            
            lines = File.ReadAllLines(path);
            int offset = 0, actualOffset = 0;
            while (offset < lines.Length)
            {
                if (lines[offset].StartsWith("*NODE", StringComparison.OrdinalIgnoreCase))
                {
                    ReadNodes(offset, out actualOffset, modelData);
                }
                else if (lines[offset].StartsWith("*ELEMENT", StringComparison.OrdinalIgnoreCase))
                {
                    ReadElements(offset, out actualOffset, indexToElement, modelData);
                }
                else if (Regex.Match(lines[offset], @"\*(EL|N)SET", RegexOptions.IgnoreCase).Success)
                {
                    ReadGroups(offset, out actualOffset, indexToElement ,modelData);
                }
                // Readers count their header line too, so the scan lands on the next keyword; with
                // *NODE at 10, nodes at 11–13 and a keyword at 14, the offset is 4 and the scan
                // moves to 14. A zero offset still advances by one to avoid looping forever.
                offset += actualOffset > 0 ? actualOffset : 1;
                actualOffset = 0;
            }

            return modelData;
        }

        private IEnumerable<string> ReadNumbersFromLine(string line)
        {
            var matches = Regex.Matches(line, extractNumbersPattern);
            for (int i = 0; i < matches.Count; ++i)
            {
                yield return matches[i].Value;
            }
        }

        private void ReadNodes(int start, out int offset, ModelData modelData)
        {
            offset = 0;
            // The node section ends at the next keyword or comment line. Until then, any line with
            // exactly four numbers, such as "7, 0.5, 1.0, 2.0", becomes a node.
            for (int i = start; i < lines.Length; ++i)
            {
                if (i > start && lines[i].StartsWith("*")) break;
                // A header such as "*NODE, NSET=N1" yields just "1" from "N1", so it falls through
                // the four-token check below like any other non-node line.
                var tokens = ReadNumbersFromLine(lines[i]).ToArray();
                // не обрабатываем узлы с меньшим чем нужно количеством полей
                if (tokens.Length != 4)
                {
                    ++offset;
                    continue;
                }
                var node = ParseNodeFromLine(tokens);
                modelData.ObjectData.NodesSet.Add(node.Number, node);
                ++offset;
            }
        }

        private Node ParseNodeFromLine(string[] tokens)
        {
            int index = int.Parse(tokens[0]);
            // InvariantCulture keeps "." as the decimal separator regardless of system locale;
            // only tokens 1–3 are used for the point.
            var coordinates = tokens.Skip(1).Select(x => float.Parse(x, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
            var point = new Point3D(coordinates[0], coordinates[1], coordinates[2]);
            return new Node(index, point);
        }

        private void AddElementToModelData(Element element, string setName, ModelData modelData)
        {
            switch (element)
            {
                // Dispatch is on the runtime type; the element is stored under setName, which may
                // be empty when the header has no ELSET=.
                case Element3D elem:
                    modelData.ObjectData.E3DCollection.Add(setName, elem);
                    break;
                case Element2D elem:
                    modelData.ObjectData.E2DCollection.Add(setName, elem);
                    break;
                case Beam elem:
                    modelData.ObjectData.E1DCollection.Add(setName, elem);
                    break;
                default:
                    throw new ArgumentException($"Неизвестный тип элемента: {element}");
            }
        }

        private void ReadElements(int start, out int offset, Dictionary<int, Element> indexToElement, ModelData modelData)
        {
            string setType = string.Empty;
            string setName = string.Empty;
            Random random = new Random();
            offset = 0;
            for (int i = start; i < lines.Length; ++i)
            {
                #region стоп символы
                // A further *ELEMENT header does not end the loop, so consecutive element blocks
                // are read in one call and only another keyword stops it.
                if (lines[i].StartsWith("*") && !lines[i].StartsWith("*ELEMENT", StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }
                #endregion
                // запись данных об элементах в один набор/группу
                if (lines[i].StartsWith("*ELEMENT", StringComparison.OrdinalIgnoreCase))
                {
                    // если не первый проход цикла (не первый считанный набор элементов)
                    if (setName != string.Empty)
                    {
                        // рандомный цвет в формате RGB
                        Color color = Color.FromArgb(random.Next(256), random.Next(256), random.Next(256));
                        // The set being closed is coloured once its elements are all in place;
                        // SetColor looks it up by the same name and type.
                        SetColor(setName, setType, modelData, color);
                    }
                    // TYPE= is matched case-insensitively, but CreateElement and SetColor compare
                    // the result case-sensitively against upper-case names.
                    setType = Regex.Match(lines[i], extractElementTypePattern, RegexOptions.IgnoreCase).Value;
                    setName = GetGroupName(lines[i]);

                    ++offset;
                    continue;
                }
                // чтение одного набора элементов
                else
                {
                    var tokens = ReadNumbersFromLine(lines[i]).ToArray();
                    // не обрабатываем пустые строки
                    if (tokens.Length == 0)
                    {
                        ++offset;
                        continue;
                    }

                    // Every node number on the line must already be in NodesSet, and a repeated
                    // element number makes the dictionary Add throw.
                    var element = CreateElement(tokens, setType, modelData);
                    indexToElement.Add(element.Number, element);
                    AddElementToModelData(element, setName, modelData);
                }
                ++offset;
            }
        }

        /// <summary>
        /// Maps the element type name to the collection its elements were added to, so the
        /// name-to-collection pairs here must match those in CreateElement and
        /// AddElementToModelData.
        /// </summary>
        private void SetColor(string setName, string elementType, ModelData modelData, Color color)
        {
            switch (elementType)
            {
                case "T3D2":
                    modelData.ObjectData.E1DCollection[setName].SetColor(color);
                    break;
                case "CPS3":
                case "CPS4":
                    modelData.ObjectData.E2DCollection[setName].SetColor(color);
                    break;
                case "C3D4":
                case "C3D6":
                case "C3D8":
                    modelData.ObjectData.E3DCollection[setName].SetColor(color);
                    break;
                default:
                    throw new ArgumentException("Неизвестный формат элемента: " + elementType);
            }
        }

        private Element CreateElement(string[] tokens, string elementType, ModelData modelData)
        {
            int number = int.Parse(tokens[0]);
            // Every token after the first is taken as a node number; how many nodes the element
            // type needs is left to the element's constructor.
            var nodes = tokens.Skip(1).Select(int.Parse).Select(index => modelData.ObjectData.NodesSet[index]).ToArray();
            // распознавание типа элемента
            switch (elementType)
            {
                case "T3D2":
                    return new Beam(number, nodes);
                
                case "CPS3":
                    return new Triangle(number, nodes);

                case "CPS4":
                    return new Quad(number, nodes);

                case "C3D4":
                    return new Tetra(number, nodes);

                case "C3D6":
                    return new Penta(number, nodes);
                
                case "C3D8":
                    return new Hexa(number, nodes);

                default:
                    throw new ArgumentException("Неизвестный формат элемента: " + elementType);
            }
        }

        private void ReadGroups(int start, out int offset, Dictionary<int, Element> indexToElement, ModelData modelData)
        {
            string groupName = string.Empty;
            bool isNode = false;
            offset = 0;
            for (int i = start; i < lines.Length; ++i)
            {
                #region стоп символ
                // "**" comment lines are checked first because they also start with "*".
                if (lines[i].StartsWith("**"))
                    break;
                #endregion
                // если подгруппа узлов или элементов начинается
                if (Regex.Match(lines[i], @"\*(EL|N)SET", RegexOptions.IgnoreCase).Success)
                {
                    groupName = GetGroupName(lines[i]);
                    isNode = Regex.Match(lines[i], @"\*NSET", RegexOptions.IgnoreCase).Success;
                }
                else if (lines[i].StartsWith("*"))
                    break;
                else if (lines[i].Trim().Length > 0)
                {
                    // Each non-blank line becomes its own Group under the current name, so a set
                    // spread over three lines adds three groups with the same name.
                    Group group = isNode ?
                        GetGroup(lines[i], index => modelData.ObjectData.NodesSet[index], groupName) :
                        GetGroup(lines[i], index => indexToElement[index], groupName);
                    modelData.GroupData.Add(group);
                }
                ++offset;
            }
        }

        private Group GetGroup<T>(string line, Func<int, T> mapping, string groupName) where T : ModelObject
        {
            var objects = ReadNumbersFromLine(line).Select(int.Parse).Select(index => mapping(index)).ToList();
            // The group's type comes from the first listed object, so a data line must contain at
            // least one number.
            var objType = objects[0].ObjType;

            Group group = new Group(groupName, objType);
            objects.ForEach(e => group.Add(e));
            return group;
        }

        private string GetGroupName(string line)
        {
            return Regex.Match(line, extractGroupNamePattern, RegexOptions.IgnoreCase).Value;
        }
    }
}
