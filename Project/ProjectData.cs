/*
 * Top-level project object holding model, task conditions and general info, with a replaceable
 * saver and loader that default to the text format. Save and Load delegate to them.
 */
using Model;
using Model.Interfaces;
using Project.Interfaces;
using Project.Interfaces.IO;
using Project.Tasks;
using System;
using System.IO;

namespace Project
{
    public class ProjectData : IProjectData
    {

        public IModelData ModelData { get; set; } = new ModelData();
        public Interfaces.Tasks.ITaskData TaskData { get; set; } = new TaskData();
        public IGeneralData GeneralData { get; set; } = new GeneralData();
        public IProjectSaver Saver { get; set; } = new IO.SaveProjectTextFormat();
        public IProjectLoader Loader { get; set; } = new IO.LoadProjectFromTextFormat();

        /// <summary>
        /// Rejects any path not ending in .bpf or .bpf2. The Name set here keeps the extension,
        /// unlike the loader, which strips it.
        /// </summary>
        public ProjectData(string projectFile)
        {
            GeneralData.Name = Path.GetFileName(projectFile);
            var ext = Path.GetExtension(projectFile);
            if (ext != ".bpf2" && ext != ".bpf")
                throw new Exception("неправильно задано расширение файла");
        }
        public void Save(string fullPath)
        {
            Saver.Save(this, fullPath);
        }
        public void Load(string fullPath)
        {
            // The loaded project's model, tasks and general data replace the current ones rather
            // than being merged. Saver and Loader stay as they are.
            var project = Loader.Load(fullPath);
            ModelData = project.ModelData;
            TaskData = project.TaskData;
            GeneralData = project.GeneralData;
        }
        
    }
}
