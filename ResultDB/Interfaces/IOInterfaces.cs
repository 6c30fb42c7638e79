/*
 * Contracts for loading Results from a database file and saving a list of Results to one. Both
 * sides report progress as text through an event that passes the sender and a message, so a caller
 * can show status without knowing the storage format.
 */
using System;
using System.Collections.Generic;

namespace ResultDB.Interfaces
{
    public interface IResultsLoader
    {
        event Action<object, string> LoadEvent; 
        IEnumerable<Result> GetResults(string fullPath, List<string> tables);
        Result GetResult(string fullPath, List<string> tables, float time);
        IEnumerable<float> GetValues(string fullPath, string tableName, string column);
        

        IEnumerable<string> GetTablesNames(string fullPath);
        IEnumerable<KeyValuePair<string, List<string>>> GetTablesSchemes(string fullPath);
    }
    public interface IResultsSaver
    {
        event Action<object, string> SaveEvent;
        void Save(List<Result> results, string path, bool append);
    }
}
