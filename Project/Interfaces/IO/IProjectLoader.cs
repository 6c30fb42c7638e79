/*
 * Loads project data from a full path and reports through LoadEvent.
 */
using System;

namespace Project.Interfaces.IO
{
    public interface IProjectLoader
    {
        IProjectData Load(string fullPath);
        event Action<object, ILoadEventArgs> LoadEvent;
    }

}
