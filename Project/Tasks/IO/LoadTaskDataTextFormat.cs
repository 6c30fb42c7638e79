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
        /// <summary>
        /// Lines before the first one containing "Проект" are skipped; a line splits into key and
        /// value at the first ':' only.
        /// </summary>
        public ITaskData Load(string fullPath, IGroupData groupData)
        {
            var lines = File.ReadLines(fullPath).SkipWhile(line => !line.Contains("Проект"));
            string dir = Path.GetDirectoryName(fullPath);
            TaskData tData = new TaskData();
            foreach (string line in lines)
            {
                string[] key_value = line.Split(':');
                if (key_value.Length > 1)
                {
                    // Extra colons belong to the value, e.g. a point written with ':' in a
                    // LocalFrame entry, so the tail is rejoined.
                    if (key_value.Length > 2)
                        key_value[1] = string.Join(":", key_value.Skip(1)); //при создании точки через ":" в LocalFrame

                    // Spaces are removed from the key so "База Материалов" matches
                    // "БазаМатериалов"; the value loses its first character, expected to be the
                    // space after ':'.
                    string key = key_value[0].Replace(" ", "");
                    string value = key_value[1].Remove(0, 1);

                    if (key == "БазаМатериалов")
                    {
                        // Index 1 is the first word after the leading space; a value with no space
                        // throws IndexOutOfRange.
                        string path = (key_value[1].Split(' '))[1];
                        tData.Materials = new MaterialDB.MaterialData.MaterialDBData(path, dir);
                    }
                    if (key == "БазаФункций")
                    {
                        string path = (key_value[1].Split(' '))[1];
                        tData.Functions = new MaterialDB.FunctionData.FunctionDBData(path, dir);
                    }
                    if (key == "Тип" && Enum.TryParse(key_value[1].Replace(" ", ""), out TaskKind taskKind))
                    {
                        tData.TaskKind = taskKind;
                    }
                    // Any word other than Plain, AxiPlain or Volume falls back to Volume_mixed.
                    if (key == "Вид")
                    {
                        if (key_value[1].Split(' ')[1] == "Plain")
                        {
                            tData.TaskType = TaskType.Plain;
                        }
                        else if (key_value[1].Split(' ')[1] == "AxiPlain")
                        {
                            tData.TaskType = TaskType.AxiPlain;
                        }
                        else if (key_value[1].Split(' ')[1] == "Volume")
                        {
                            tData.TaskType = TaskType.Volume;
                        }
                        else tData.TaskType = TaskType.Volume_mixed;
                    }
                    // Keys that name a DataKind become conditions; every match adds a new
                    // condition, so duplicate lines add duplicates.
                    if (Enum.TryParse(key, out DataKind dataKind))
                    {
                        ICondData cData = tData.Create(dataKind, value, groupData);
                        tData.Add(cData);
                    }
                }
            }
            return tData;
        }

    }
}
