/*
 * Describes a whole model made of volumes, objects and groups. It offers clear, save, load, Append
 * of another model, replacement of its object and group data, and Saver and Loader properties that
 * can be set.
 */
using Model.GeometryObjects;
namespace Model.Interfaces;

public interface IModelData
{
    VolumeData VolumeData { get; }
    IObjectsData ObjectData { get; }
    IGroupData GroupData { get; }

    void ClearAll();
    void Save(string path);
    void Load(string path);
    void Append(IModelData modelData);
    void SetObjectData(IObjectsData objectData);
    void SetGroupData(IGroupData objectData);
    IModelSaver Saver { get; set; }
    IModelLoader Loader { get; set; }
}
