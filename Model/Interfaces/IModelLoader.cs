/*
 * Describes loading model data from a path, with text messages reported through LoadEvent.
 */
using System;
namespace Model.Interfaces;

public interface IModelLoader
{
    IModelData Load(string path);
    event Action<object?, ILoaderEventArgs> LoadEvent;
}
