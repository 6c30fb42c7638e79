/*
 * Writes the layout that LoadModelFromBPFTextFile reads: each section is a header line, its
 * entries, then the header prefixed with '#'. Nodes are written before elements and elements
 * before groups, the order the loader needs to resolve node and member numbers. UTF-16 is used on
 * both sides.
 */
using System.Drawing;
using System.Globalization;
using System.Text;
using Model.Events;
using Model.Interfaces;
using Model.Interfaces.ObjectsCollections;
using Model.MeshObjects;

namespace Model.IO
{
    /// <summary>
    /// Сохраняет модель в текстовый файл проекта (UTF-16): узлы, наборы элементов 1D, 2D, 3D и
    /// группы. Раздел "Проект" дописывается после модели сохранителем проекта.
    /// </summary>
    public class SaveModelToBPFTextFile : IModelSaver
    {
        public event Action<object, ISaverEventArgs> SaveEvent;

        public void Save(IModelData model, string path)
        {
            using var writer = new StreamWriter(path, false, Encoding.Unicode);
            SaveEvent?.Invoke(this, new SaverEventArgs("Сохранение узлов..."));
            writer.WriteLine("Узлы");
            foreach (var node in model.ObjectData.NodesSet.Values)
            {
                // Replacing '|' with spaces turns the position text into space-separated
                // coordinates, which the loader's Split reads as x y z.
                writer.WriteLine($"{node.Number} {node.Position.ToString().Replace('|', ' ')}");
            }
            writer.WriteLine("#Узлы");

            SaveEvent?.Invoke(this, new SaverEventArgs("Сохранение элементов..."));
            WriteSets(writer, "Элемент1D", model.ObjectData.E1DCollection);
            WriteSets(writer, "Элемент2D", model.ObjectData.E2DCollection);
            WriteSets(writer, "Элемент3D", model.ObjectData.E3DCollection);

            SaveEvent?.Invoke(this, new SaverEventArgs("Сохранение групп..."));
            writer.WriteLine("Группы");
            foreach (var group in model.GroupData)
            {
                // The name is written last so it may contain spaces; the loader joins the
                // remaining tokens back together.
                writer.WriteLine($"Группа {group.Number} {group.ObjType} {group.Name}");
                // Member numbers get a line of their own; an empty group writes an empty line,
                // which the loader still pairs with its header.
                writer.WriteLine(string.Join(" ", group.Select(x => x.Number)));
            }
            writer.WriteLine("#Группы");
            SaveEvent?.Invoke(this, new SaverEventArgs("Модель сохранена"));
        }

        private static void WriteSets<T>(StreamWriter writer, string section, IObjectsCollection<T> collection) where T : Element
        {
            writer.WriteLine(section);
            foreach (var set in collection.Objects)
            {
                // A set header holds the signed ARGB colour, the view mode, and the name last so
                // that it may contain spaces.
                writer.WriteLine($"Набор {set.Color.ToArgb().ToString(CultureInfo.InvariantCulture)} {set.ViewMode} {set.Name}");
                foreach (var element in set.Values)
                {
                    // Each element line holds its number and then its node numbers; the loader
                    // chooses the element class from how many node numbers follow.
                    writer.WriteLine($"{element.Number} {string.Join(" ", element.GetVertexes().Select(x => x.Number))}");
                }
            }
            writer.WriteLine("#" + section);
        }
    }

    /// <summary>
    /// Новый вариант формата проекта; раскладка файла та же, что у <see cref="SaveModelToBPFTextFile"/>.
    /// </summary>
    public class SaveModelToBPF2TextFile : SaveModelToBPFTextFile
    {
    }
}
