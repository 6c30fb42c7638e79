/*
 * Holds a task as a list of conditions, together with its material and function databases and its
 * task type and kind. It offers lookups by group name, by kind or by type, bulk add and remove,
 * cleanup against groups, creation by kind, and saving and loading through settable saver and
 * loader objects.
 */
using MaterialDB.FunctionData;
using MaterialDB.MaterialData;
using Model.Interfaces;
using Project.Interfaces.IO;
using Project.TaskParameters;
using System;
using System.Collections.Generic;

namespace Project.Interfaces.Tasks
{
    public enum TaskType
    {
        Linear = 2,
        Plain = 4,
        AxiPlain = 8,
        Volume = 16,
        Volume_mixed = 32
    }

    /// <summary>
    /// Bit values 2, 4 and 8 combine, so thermal plus mechanical is 12.
    /// </summary>
    [Flags]
    public enum TaskKind
    {
        химическая = 1 << 1,
        термическая = 1 << 2,
        механическая = 1 << 3
    }

    public interface ITaskData : IList<ICondData>
    {
        MaterialDBData Materials { get; set; }
        FunctionDBData Functions { get; set; }
        TaskType TaskType { get; set; }
        TaskKind TaskKind { get; set; }
        IEnumerable<ICondData> Find(string grName);
        IEnumerable<ICondData> Find(DataKind kind);
        IEnumerable<T> Find<T>() where T : ICondData;
        void RemoveRange(IEnumerable<string> dataInfo);
        void Save(string projectFile);
        void Load(string projectFile, IGroupData groupData);
        void AddRange(IEnumerable<ICondData> datas);
        ITaskDataSaver Saver { get; set; }
        ITaskDataLoader Loader { get; set; }
        void ClearNotExisted(IGroupData gropData);
        void ClearNotExisted(IGroup group);
        ICondData Create(DataKind kind, string dataInfo, IGroupData groupData);

        bool Contains(string grName);
    }
}
