/*
 * Describes writing model data to a path, with messages reported through SaveEvent.
 */
using System;
namespace Model.Interfaces;

public interface IModelSaver
{
    void Save(IModelData model, string path);
    event Action<object?, ISaverEventArgs> SaveEvent;
}
