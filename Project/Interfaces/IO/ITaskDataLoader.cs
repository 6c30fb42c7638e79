/*
 * Loads task data from a path, given the model's group data, and reports through LoadEvent.
 */
using System;
using Model.Interfaces;
using Project.Interfaces.Tasks;

namespace Project.Interfaces.IO
{
    public interface ITaskDataLoader
    {
        ITaskData Load(string path, IGroupData groupData);
        event Action<object, ILoadEventArgs> LoadEvent;
    }
}
