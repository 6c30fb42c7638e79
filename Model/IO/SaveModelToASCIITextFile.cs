/*
 * Writes nodes, elements and groups as three BEGIN/END blocks, each header carrying the number of
 * entries that follow. Each element's type code is derived from its dimension and vertex count.
 * The group block lists every element set first and then every model group, numbered consecutively
 * from 1.
 */
using System.Globalization;
using Model.Events;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;

namespace Model.IO
{
    /// <summary>
    /// Сохраняет модель в текстовый формат ASCII, который читает <see cref="LoadModelFromASCIITextFile_v2"/>.
    /// </summary>
    public class SaveModelToASCIITextFile : IModelSaver
    {
        public event Action<object, ISaverEventArgs> SaveEvent;

        public void Save(IModelData model, string path)
        {
            var data = model.ObjectData;
            using var writer = new StreamWriter(path);
            SaveEvent?.Invoke(this, new SaverEventArgs("Сохранение узлов..."));
            writer.WriteLine($"BEGIN_NODES {data.NodesSet.Count}");
            foreach (var node in data.NodesSet.Values)
            {
                var p = node.Position;
                // Each node line holds the number, five zero fields, then x y z in round-trip
                // format.
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} 0 0 0 0 0 {1:R} {2:R} {3:R}", node.Number, p._x, p._y, p._z));
            }
            writer.WriteLine("END_NODES");

            SaveEvent?.Invoke(this, new SaverEventArgs("Сохранение элементов..."));
            var elements = data.GetAllElements().ToList();
            writer.WriteLine($"BEGIN_ELEMENTS {elements.Count}");
            foreach (var element in elements)
            {
                // Each element line holds the number, the type code, three zeros, then the node
                // numbers.
                writer.WriteLine($"{element.Number} {GetTypeCode(element)} 0 0 0 {string.Join(" ", element.GetVertexes().Select(x => x.Number))}");
            }
            writer.WriteLine("END_ELEMENTS");

            SaveEvent?.Invoke(this, new SaverEventArgs("Сохранение наборов и групп..."));
            var sets = data.E1DCollection.Objects.Select(x => (x.Name, Numbers: x.Keys.AsEnumerable()))
                .Concat(data.E2DCollection.Objects.Select(x => (x.Name, Numbers: x.Keys.AsEnumerable())))
                .Concat(data.E3DCollection.Objects.Select(x => (x.Name, Numbers: x.Keys.AsEnumerable())))
                .ToList();
            // The count covers element sets and model groups together, matching the two loops
            // below.
            writer.WriteLine($"BEGIN_GROUPS {sets.Count + model.GroupData.Count}");
            int index = 1;
            foreach (var set in sets)
            {
                writer.WriteLine($"{index++} {set.Name} 2 0 0 0 \"Part_ID\" {string.Join(" ", set.Numbers)}");
            }
            foreach (var group in model.GroupData)
            {
                // Node groups are marked 1 and all other groups 2, the same mark that element sets
                // receive.
                var kind = group.ObjType == ObjType.Узел ? 1 : 2;
                writer.WriteLine($"{index++} {group.Name} {kind} 0 0 0 \"COLLECTOR_ID\" {string.Join(" ", group.Select(x => x.Number))}");
            }
            writer.WriteLine("END_GROUPS");
        }

        private static int GetTypeCode(IElement element)
        {
            // The code is dimension × 1000 plus node count; for example, a 4-node 2D element gives
            // 2004. A 1D element always gives 1002, and any type other than 1D or 2D is coded as
            // 3D.
            int count = element.GetVertexes().Count();
            return element.ObjType switch
            {
                ObjType.Элемент1D => 1002,
                ObjType.Элемент2D => 2000 + count,
                _ => 3000 + count,
            };
        }
    }
}
