/*
 * Writes a project to one text file in two passes. The model saver chosen by extension writes the
 * model first. A project section is then appended to the same file in UTF-16, holding the
 * comments, the task type and kind, and the database names with one line per condition. As a side
 * effect, the project's name is overwritten with the file name without its extension.
 */
using Project.Interfaces;
using Project.Interfaces.IO;
using System;
using System.IO;
using System.Text;

namespace Project.IO
{
    public class SaveProjectTextFormat : IProjectSaver
    {
        public event Action<object, ISaveEventArgs> SaveEvent;

        public void Save(IProjectData project, string fullPath)
        {
            var projectName = Path.GetFileNameWithoutExtension(fullPath);
            project.GeneralData.Name = projectName;
            var ext = Path.GetExtension(fullPath);

            Model.Interfaces.IModelSaver modelSaver;
            if (ext == ".bpf")
                modelSaver = new Model.IO.SaveModelToBPFTextFile();
            else if (ext == ".bpf2")
                modelSaver = new Model.IO.SaveModelToBPF2TextFile();
            else
                throw new Exception("Неизвестный формат сохранения проекта");

            modelSaver.Save(project.ModelData, fullPath);
            // Append mode is required here: the model saver has already written the file, and
            // opening it without append would erase the model.
            using (StreamWriter writer = new StreamWriter(fullPath, true, Encoding.Unicode) { AutoFlush = true })
            {

                writer.WriteLine("");
                writer.WriteLine("Проект");
                writer.WriteLine("Сведения : {0}", project.GeneralData.Comments);
                writer.WriteLine("Вид : {0}", project.TaskData.TaskType);
                writer.WriteLine("Тип : {0}", project.TaskData.TaskKind);
                // If either database is missing, only the header lines and the end marker are
                // written and the conditions are skipped.
                if (project.TaskData.Materials != null && project.TaskData.Functions != null)
                {
                    writer.WriteLine("БазаМатериалов : {0}", project.TaskData.Materials.Name);
                    writer.WriteLine("БазаФункций : {0}", project.TaskData.Functions.Name);
                    foreach (var data in project.TaskData)
                    {
                        writer.WriteLine(data.ToString());
                    }
                }
                writer.WriteLine("#Проект");
            }
        }
    }
}
