/*
 * Loads a whole project from one file. A model reader is chosen by extension (.bpf or .bpf2) and
 * reads the model first. Task conditions are then read from the same file, with the task reader
 * given the freshly loaded model's group data. Progress messages from both readers are re-raised
 * through LoadEvent, with this loader as the sender.
 */
using Model.Interfaces;
using Project.Interfaces;
using Project.Interfaces.IO;
using Project.Interfaces.Tasks;
using System;
using System.IO;

namespace Project.IO
{
    class LoadEventArgs : ILoadEventArgs
    {
        public string Message { get; }

        public LoadEventArgs(string message)
        {
            Message = message;
        }
    }
    public class LoadProjectFromTextFormat : IProjectLoader
    {
        public event Action<object, ILoadEventArgs> LoadEvent;

        public IProjectData Load(string fullPath)
        {
            // The ProjectData constructor throws for any extension other than .bpf or .bpf2, so an
            // unsupported path fails here, before the extension check below.
            ProjectData project = new ProjectData(fullPath);
            var ext = Path.GetExtension(fullPath);
            var projectName = Path.GetFileNameWithoutExtension(fullPath);
           
            project.GeneralData.Name = projectName;

            Model.Interfaces.IModelLoader modelLoader;
            if (ext == ".bpf")
                modelLoader = new Model.IO.LoadModelFromBPFTextFile();
            else if (ext == ".bpf2")
                modelLoader = new Model.IO.LoadModelFromBPF2TextFile();
            else
                throw new Exception("Неизвестный формат загрузки проекта");

            // The forwarding handlers are attached before Load so that messages raised while
            // reading reach LoadEvent subscribers.
            modelLoader.LoadEvent += (sender, args) => { LoadEvent?.Invoke(this, new LoadEventArgs(args.Message)); };

            var modelData = modelLoader.Load(fullPath);
            project.ModelData = modelData;
            var taskLoader = new Project.Tasks.IO.LoadTaskDataTextFormat();

            taskLoader.LoadEvent += (sender, args) => { LoadEvent?.Invoke(this, new LoadEventArgs(args.Message)); };
            var taskData = taskLoader.Load(fullPath, project.ModelData.GroupData);

            project.TaskData = taskData;
            return project;
        }
    }
}
