/*
 * A named snapshot at one time value, holding a DataSet of tables. Each table is expected to be
 * keyed by object number, so a value is found by table, object number and column name.
 */
using System;
using System.Data;

namespace ResultDB
{
    [Serializable]
    public class Result
    {
        public string Name { get; }
        public float Time { get; }
        public DataSet Data { get; private set; }

        /// <summary>
        /// Chains to the other constructor first, then replaces its empty DataSet with the given
        /// one.
        /// </summary>
        public Result(DataSet dataSet, float time, string name) : this(time, name)
        {
            Data = dataSet;
        }
        public Result(float time, string name)
        {
            Data = new DataSet();
            Time = time;
            Name = name;
        }
        public override string ToString()
        {
            return $"{Name} {Time}";
        }

        public bool ContainsTable(string tableName)
        {
            // The string indexer gives null for an unknown name, so this reports absence without
            // throwing.
            return Data.Tables[tableName] != null;
        }


        /// <summary>
        /// tableName must name an existing table, or the lookup dereferences null. The unboxing
        /// cast needs T to match the stored type exactly, such as float for result columns and int
        /// for the key column.
        /// </summary>
        public bool TryGetValue<T>(string tableName, int objNumber, string resDescr, out T value)
        {
            var tempTable = Data.Tables[tableName];

            var tempRow = tempTable.Rows.Find(objNumber);
            if (tempRow != null && tempTable.Columns.Contains(resDescr))
            {
                value = (T)tempRow[resDescr];
                return true;
            }
            value = default;
            return false;
        }

        /// <summary>
        /// Возвращает значение из набора по номеру таблицы и номеру объекта в таблице
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="objNumber"></param>
        /// <param name="resDescr"></param>
        /// <returns></returns>
        public float GetValue(string tableName, int objNumber, string resDescr)
        {
            // An unknown table name throws, while a missing object number or column gives 0.
            return Data.Tables[tableName].GetTableData(objNumber, resDescr);
        }

        public float GetValue(int tableInd, int objNumber, string resDescr)
        {
            return Data.Tables[tableInd].GetTableData(objNumber, resDescr);  
        }

        /// <summary>
        /// Table names must be unique within the DataSet; adding a second table with the same name
        /// throws.
        /// </summary>
        public void AddDataTable(DataTable dbDataTable)
        {
            Data.Tables.Add(dbDataTable);
        }      
    }
}
