/*
 * Writes a task's conditions to a text file as one block between the lines "Проект" and "#Проект",
 * and then reports the saved path to any SaveEvent subscribers.
 */
using Project.Interfaces.IO;
using Project.Interfaces.Tasks;

namespace Project.Tasks.IO
{
    /// <summary>
    /// Записывает раздел "Проект" с условиями задачи в том виде, в котором его читает
    /// <see cref="LoadTaskDataTextFormat"/>.
    /// </summary>
    public class SaveTaskDataTextFormat : ITaskDataSaver
    {
        public event Action<object, ISaveEventArgs> SaveEvent;

        public void Save(ITaskData project, string path)
        {
            using var writer = new StreamWriter(path);
            writer.WriteLine("Проект");
            writer.WriteLine("Вид : {0}", project.TaskType);
            writer.WriteLine("Тип : {0}", project.TaskKind);
            // The material database line and the function database line are written only when that
            // database is set. The kind and type lines are always written.
            if (project.Materials != null)
            {
                writer.WriteLine("БазаМатериалов : {0}", project.Materials.Name);
            }
            if (project.Functions != null)
            {
                writer.WriteLine("БазаФункций : {0}", project.Functions.Name);
            }
            // Each item the task enumerates becomes one line, in enumeration order, exactly as its
            // ToString gives it.
            foreach (var data in project)
            {
                writer.WriteLine(data.ToString());
            }
            writer.WriteLine("#Проект");
            SaveEvent?.Invoke(this, new SaveEventArgs("Задача сохранена в файле " + path));
        }
    }
}
