/*
 * Reads a text task file line by line into a new TaskData. Each line is split at colons into a
 * key, with its spaces removed, and a value. The material base, function base, task kind and task
 * type keys set those fields. Any key that names a DataKind becomes a condition built by
 * TaskData.Create with the group data.
 */
using Microsoft.Scripting.Runtime;
using Model.Interfaces;
using Project.Interfaces;
using Project.Interfaces.IO;
using Project.Interfaces.Tasks;
using Project.Tasks.LocalFrames;
using System.Linq;

namespace Project.Tasks.IO
{
    public class LoadTaskDataTextFormat : ITaskDataLoader
    {
        public event Action<object, ILoadEventArgs> LoadEvent;
        public ITaskData Load(string fullPath, IGroupData groupData)
        {
            // Everything before the first line containing Проект is skipped, and that line itself
            // is read. If no line contains it, an empty TaskData is returned.
            var lines = File.ReadLines(fullPath).SkipWhile(line => !line.Contains("Проект"));
            string dir = Path.GetDirectoryName(fullPath);
            TaskData taskData = new TaskData();
            foreach (string line in lines)
            {
                string[] keyValue = line.Split(':');
                if (keyValue.Length > 1)
                {
                    // For the line K: a:b, the parts K, a and b become key K and value a:b.
                    if (keyValue.Length > 2)
                        keyValue[1] = string.Join(":", keyValue.Skip(1)); //при создании точки через ":" в LocalFrame

                    string key = keyValue[0].Replace(" ", "");
                    // Drops the single character after the colon, normally a space; a line ending
                    // in a colon gives an empty value, and Remove then throws.
                    string value = keyValue[1].Remove(0, 1);

                    if (key == "БазаМатериалов")
                    {
                        // Takes the first space-separated word after the colon and passes the
                        // file's directory alongside it.
                        string path = (keyValue[1].Split(' '))[1];
                        taskData.Materials = new MaterialDB.MaterialData.MaterialDBData(path, dir);
                    }
                    if (key == "БазаФункций")
                    {
                        string path = (keyValue[1].Split(' '))[1];
                        taskData.Functions = new MaterialDB.FunctionData.FunctionDBData(path, dir);
                    }
                    if (key == "Тип" && Enum.TryParse(keyValue[1].Replace(" ", ""), out TaskKind taskKind))
                    {
                        taskData.TaskKind = taskKind;
                    }
                    if (key == "Вид")
                    {
                        // Any word other than Plain, AxiPlain or Volume gives Volume_mixed.
                        if (keyValue[1].Split(' ')[1] == "Plain")
                        {
                            taskData.TaskType = TaskType.Plain;
                        }
                        else if (keyValue[1].Split(' ')[1] == "AxiPlain")
                        {
                            taskData.TaskType = TaskType.AxiPlain;
                        }
                        else if (keyValue[1].Split(' ')[1] == "Volume")
                        {
                            taskData.TaskType = TaskType.Volume;
                        }
                        else taskData.TaskType = TaskType.Volume_mixed;
                    }
                    if (Enum.TryParse(key, out DataKind dataKind))
                    {
                        ICondData condData = taskData.Create(dataKind, value, groupData);
                        taskData.Add(condData);
                    }
                }
            }
            return taskData;
        }

    }
}
