/*
 * Writes Results into a SQLite file. For each Result and each of its tables, a table is created if
 * missing with an autoincrement Id, a Time, the first column as integer and the rest as real. The
 * table's rows are then inserted tagged with that Result's time, in batched transactions. When
 * append is false, a table is emptied only while the first Result is saved, so later Results add
 * to it.
 */
using ResultDB.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ResultDB.IO
{
    public class SaveEventArgs
    {
        public SaveEventArgs(string message)
        {
            Message = message;
        }
        public string Message { get; private set; }
    }
    public class SaveResultsFileDb : IResultsSaver
    {
        /// <summary>
        /// Raised once before writing and once after the connection closes.
        /// </summary>
        public event Action<object, string> SaveEvent;
        public void Save(List<Result> results, string path, bool append)
        {
            SaveEvent?.Invoke(this, "Сохранение результатов...");

            var db = new ResultDataBase(path);
            db.OpenConnection();
            foreach (var item in results)
            {
                foreach (DataTable table in item.Data.Tables)
                {
                    var columnsNames = table.GetTableSchema();
                    // Two extra slots hold Id and Time; a table with no columns makes the index-2
                    // assignment throw.
                    var createTablesStr = new string[columnsNames.Length + 2];
                    createTablesStr[0] = "Id INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL";
                    createTablesStr[1] = "Time real DEFAULT(0) NOT NULL";
                    // The first data column holds object numbers and is stored as INTEGER,
                    // matching the int key the loader rebuilds.
                    createTablesStr[2] = $"{QuoteIdentifier(columnsNames[0])} INTEGER DEFAULT(0) NOT NULL";
                    for (int j = 1; j < columnsNames.Length; j++)
                    {
                        createTablesStr[j + 2] = $"{QuoteIdentifier(columnsNames[j])} real DEFAULT(0) NOT NULL";
                    }
                    

                    db.CreateTables(table.TableName, createTablesStr);
                    // Compared by reference, so clearing happens only while the first list entry
                    // is saved, before its rows go in.
                    if (append == false && item == results[0])
                    {
                        db.ClearTable(table.TableName);
                    }
                    AddData(db, table, item.Time);
                }
            }
            db.CloseConnection();
            SaveEvent?.Invoke(this, "Результаты сохранены");
        }

       


        /// <summary>
        /// Sends rows in batches, each as one transaction. With more than 100 rows the first batch
        /// is rows 0–99, otherwise only row 0, and later batches take 10 rows, the last one cut at
        /// the row count. 105 rows give 0–99 then 100–104; 3 rows give 0 then 1–2.
        /// </summary>
        public void AddData(ResultDataBase db, DataTable table, float time)
        {
            var rowsCount = table.Rows.Count;
            var colCount = table.Columns.Count;

            int start = 0;
            int end = 0;
            var miniBlock = 10;
            if (rowsCount > 100)
            {
                end = 100;
            }
            else
            {
                end = 1;
            }

            var columnStr = string.Join(",", table.GetTableSchema().Select(QuoteIdentifier));

            var queryColumnsStr = $"Time,{columnStr}";
             
            var tempStrArr = new string[colCount];
            var queryValues = string.Empty;
            var alldata = string.Empty;
            if (rowsCount > 0)
            {
                do
                {

                    queryValues = string.Empty;
                    for (int i = start; i < end; i++)
                    {
                        // Cells are turned into invariant-culture text and placed in the SQL as
                        // literals, so decimals keep a '.'.
                        tempStrArr[0] = Convert.ToString(table.Rows[i][0], CultureInfo.InvariantCulture);
                        for (int j = 1; j < colCount; j++)
                        {
                            tempStrArr[j] = Convert.ToString(table.Rows[i][j], CultureInfo.InvariantCulture);
                        }
                        alldata = string.Join(",", tempStrArr);
                        // "0.######" keeps at most six decimals, so 0.1234567 is written as
                        // 0.123457.
                        alldata = time.ToString("0.######", CultureInfo.InvariantCulture) + "," + alldata;
                        // Each row becomes its own INSERT statement, and the batch's statements
                        // are run together by db.AddData.
                        queryValues += db.CreateAddCommand(table.TableName, queryColumnsStr, alldata);

                    }
                    db.AddData(queryValues);
                    // Ends once a batch reaches the last row; start and end then step over the
                    // next block.
                    if (end == rowsCount)
                    {
                        break;
                    }
                    start = end;
                    end += miniBlock;
                    if (end > rowsCount)
                    {
                        end = rowsCount;
                    }
                } while (true);
            }

        }

        private static string QuoteIdentifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

    }
}
