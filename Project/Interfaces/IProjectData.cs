/*
 * Describes a project as general data, model data and task data, plus settable saver and loader
 * objects and Save and Load methods that take a full path.
 */
using Model.Interfaces;
using Project.Interfaces.IO;
using Project.Interfaces.Tasks;

namespace Project.Interfaces
{
    /// <summary>
    /// Интерфейс для описания проекта
    /// </summary>
    public interface IProjectData
    {
        IProjectSaver Saver { get; set; }
        IProjectLoader Loader { get; set; }
        IModelData ModelData { get; set; }
        ITaskData TaskData { get; set; }

        IGeneralData GeneralData { get; }
        void Save(string fullPath);
        void Load(string fullPath);
    }
}
