/*
 * Writes task data to a path and reports through SaveEvent.
 */
using System;
using Project.Interfaces.Tasks;

namespace Project.Interfaces.IO
{
    public interface ITaskDataSaver
    {
        event Action<object, ISaveEventArgs> SaveEvent;
        void Save(ITaskData project, string path);
    }
}
