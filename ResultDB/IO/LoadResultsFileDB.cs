/*
 * Reads result snapshots from SQLite files. Rows for one Time value are taken from each requested
 * table and reshaped into a DataTable keyed by object number. These tables are gathered into a
 * Result named from the text before the first underscore in the file name. GetResults reads the
 * distinct times of the first listed table and streams one Result per time over one open
 * connection. Table listings read sqlite_master and skip sqlite_sequence and a table called name.
 * Merge joins two files of the same kind whose time ranges touch or are disjoint into a new file
 * in the first file's folder.
 */
using System;
using ResultDB.Interfaces;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Data;

namespace ResultDB.IO
{
    /// <summary>
    /// Immutable holder for one progress message.
    /// </summary>
    public class LoadEventArgs
    {
        public LoadEventArgs(string message)
        {
            Message = message;
        }
        public string Message { get; }
    }

    /// <summary>
    /// Класс для загрузки результатов из файла в формате БД SQLite.
    /// </summary>
    public class LoadResultsFileDB : IResultsLoader
    {
        /// <summary>
        /// Raised with a progress message before each table is read; the null-conditional call lets
        /// loading run with no subscriber.
        /// </summary>
        public event Action<object, string> LoadEvent;

        /// <summary>
        /// Загружает результат из файла по заданному пути fullPath для указанных таблиц.
        /// </summary>
        /// <param name="fullPath">Путь к файлу</param>
        /// <param name="tables">Таблицы, которые нужно считать</param>
        /// <param name="time">Время результата, который нужно считать</param>
        /// <returns>Возвращает результат по заданному времени.</returns>
        public Result GetResult(string fullPath, List<string> tables, float time)
        {
            // For a file "abc_0_1_5.db" the name is "abc"; a name without an underscore is used
            // whole.
            var resultName = Path.GetFileNameWithoutExtension(fullPath).Split('_')[0];

            var resultDb = new ResultDataBase(fullPath);
            var res = new Result(time, resultName);
            // There is no finally block, so each exit path below closes the connection itself.
            resultDb.OpenConnection();

            foreach (var table in tables)
            {
                LoadEvent?.Invoke(this, "Загрузка результатов из таблицы " + table);
                // Invariant formatting keeps a '.' decimal point in the SQL literal, so 0.5 is
                // written as "Time = 0.5" under any locale.
                var tempTable = resultDb.GetResults(table, "*", $" WHERE Time = {time.ToString(CultureInfo.InvariantCulture)}");
                // A time missing from any table aborts the whole load, and the connection is
                // closed before throwing.
                if (tempTable.Rows.Count == 0)
                {
                    resultDb.CloseConnection();
                    throw new Exception($"Время {time} отсутсвует в таблице {table}");
                }
                res.AddDataTable(CreateResultTables(tempTable));
            }
            resultDb.CloseConnection();
            return res;
        }

        /// <summary>
        /// Загружает результаты из файла по заданному пути fullPath для указанных таблиц.
        /// </summary>
        /// <param name="fullPath">Путь к файлу</param>
        /// <param name="tables">Таблицы, которые нужно считать</param>
        /// <returns>Возвращает коллекцию результатов.</returns>
        public IEnumerable<Result> GetResults(string fullPath, List<string> tables)
        {
            // This is an iterator, so none of the body, including the GetValues check for an empty
            // table, runs until enumeration starts.
            var dbName = Path.GetFileNameWithoutExtension(fullPath).Split('_')[0];

            // The times come only from the first listed table; every other table is then expected
            // to have rows at each of those times.
            var times = GetValues(fullPath, tables[0], "Time");
            var resultDb = new ResultDataBase(fullPath);
            // This connection stays open across all yields, while GetValues above used and closed
            // its own.
            resultDb.OpenConnection();
            foreach (var time in times)
            {
                var res = new Result(time, dbName);
                foreach (var item in tables)
                {
                    LoadEvent?.Invoke(this, $"Загрузка результатов из таблицы {item} время {time}");
                    var resTable = resultDb.GetResults(item, "*", $" WHERE Time = {time.ToString(CultureInfo.InvariantCulture)}");

                    if (resTable.Rows.Count == 0)
                    {
                        resultDb.CloseConnection();
                        throw new Exception($"Время {time} отсутсвует в таблице {item}");
                    }

                    res.AddDataTable(CreateResultTables(resTable));
                }
                // Each Result is handed out after all of its tables are loaded, and the loop
                // resumes when the caller asks for the next one.
                yield return res;           
            }
            resultDb.CloseConnection();
        }
        /// <summary>
        /// Возвращает все уникальные значения из указанной колонки таблицы.
        /// </summary>
        public IEnumerable<float> GetValues(string fullPath, string table, string column)
        {
            var db = new ResultDataBase(fullPath);
            db.OpenConnection();
            // DISTINCT with an empty filter gives each stored value once, and the column name is
            // quoted so spaces or quotes in it stay part of the identifier.
            var temptable = db.GetResults(table, $"DISTINCT {QuoteIdentifier(column)}", "");
            db.CloseConnection();
            // The table is already filled, so enumerating this query again does not touch the
            // database; Convert.ToSingle narrows SQLite REAL values to float.
            var resultVals = from DataRow x in temptable.Rows
                             select Convert.ToSingle(x[0]);
            // Count() runs the query once here, so an empty column fails now instead of at first
            // use.
            if (resultVals.Count() == 0)
            {
                throw new Exception("База данных не содержит результатов!");
            }
            return resultVals;
        }   



        /// <summary>
        /// Выбирает из таблицы Master имена всех таблиц.
        /// </summary>
        public IEnumerable<string> GetTablesNames(string fullPath)
        {
            var resultDb = new ResultDataBase(fullPath);
            resultDb.OpenConnection();
            var temptable = resultDb.GetResults("sqlite_master", "name", "WHERE type='table'");
            resultDb.CloseConnection();
            // sqlite_sequence is SQLite's own table for AUTOINCREMENT columns, which the saver's
            // Id column creates.
            return from DataRow x in temptable.Rows
                   select Convert.ToString(x[0]) into tableName
                   where tableName != "sqlite_sequence" & tableName != "name"
                   select tableName;

        }
        /// <summary>
        /// Создает таблицу результатов из таблица считанной из базы данных.
        /// </summary>
        /// <param name="dbDataTable"></param>
        private DataTable CreateResultTables(DataTable dbDataTable)
        {

            var dtRows = dbDataTable.Rows;
            var dtCols = dbDataTable.Columns;

            // Expects the saver's layout: column 0 Id, column 1 Time, column 2 object number, then
            // result columns. Fewer than three columns makes Columns[2] throw.
            var resTable = new DataTable(dbDataTable.TableName);
            var colCount = dbDataTable.Columns.Count;
            resTable.Columns.Add(dbDataTable.Columns[2].ColumnName, typeof(int));

            // Source Id, Time, N, Sx, Sy becomes N as int, then Sx and Sy as float defaulting to
            // 0.
            for (int i = 3; i < colCount; i++)
            {
                var column = new DataColumn(dbDataTable.Columns[i].ColumnName, typeof(float))
                {
                    DefaultValue = 0
                };
                resTable.Columns.Add(column);
            }

            for (int i = 0; i < dtRows.Count; i++)
            {
                var tempRow = resTable.NewRow();
                for (int j = 2; j < dtCols.Count; j++)
                {
                    // Shifting by two drops Id and Time, so source column 2 lands in result column
                    // 0.
                    tempRow[j - 2] = dtRows[i][j];
                }
                resTable.Rows.Add(tempRow);
            }
            // The key is set after filling so Rows.Find works for later lookups; duplicate object
            // numbers make this assignment throw.
            resTable.PrimaryKey = new[] { resTable.Columns[0] };
            return resTable;

        }
        /// <summary>
        /// Возвращает таблицы из БД и список их полей.
        /// </summary>
        /// <param name="fullPath">Путь к файлу.</param>
        /// <returns></returns>
        public IEnumerable<KeyValuePair<string, List<string>>> GetTablesSchemes(string fullPath)
        {
            var resultDb = new ResultDataBase(fullPath);
            resultDb.OpenConnection();
            // The Rows source is read here, when the query is built, while the connection is open.
            var tableNames = from DataRow x in resultDb.GetResults("sqlite_master", "name", "WHERE type = 'table'").Rows
                             select Convert.ToString(x[0]) into tableName
                             where tableName != "sqlite_sequence" & tableName != "name"
                             select tableName;

            foreach (var name in tableNames)
            {
                var schema = resultDb.GetTableShema(name).Skip(2).ToList();
                yield return new KeyValuePair<string,List<string>>(name, schema);

            }
            resultDb.CloseConnection();
        }



        public string Merge(string dbPath1, string dbPath2)
        {
            var taskType1 = GetDbType(dbPath1);
            var taskType2 = GetDbType(dbPath2);            
            if (taskType1 != taskType2) throw new InvalidOperationException("Нельзя объединять БД разных типов");
            // Table names and times come from each file's first listed table only.
            var tableNames = GetTablesNames(dbPath1).ToList();
            var t1 = GetValues(dbPath1, tableNames.First(), "Time").ToList();
            var t2 = GetValues(dbPath2, GetTablesNames(dbPath2).First(), "Time").ToList();


            ValidateTimeIntersection(t1, t2);

            var folderName = Path.GetDirectoryName(dbPath1);
            var minVal = Math.Min(t1.Min(), t2.Min());
            var maxVal = Math.Max(t1.Max(), t2.Max());

            // For times 0..5 and 5..10 of kind термическая the file is "термическая_0_0_10.db";
            // min and max are formatted with the current culture.
            var mergedFileName = Path.Combine(folderName, $"{taskType1}_0_{minVal}_{maxVal}.db");


            using (var conn = new System.Data.SQLite.SQLiteConnection($"Data Source={mergedFileName};Version=3;Synchronous=OFF;Journal Mode=DELETE;", true))
            {
                conn.Open();
                using (var command = conn.CreateCommand())
                {
                    // сравнение временных шагов в таблицах
                    string firstDb = dbPath1;
                    string secondDb = dbPath2;
                    // The file whose last time is lower becomes db1. With dbPath1 at 5..10 and
                    // dbPath2 at 0..5, dbPath2 is copied whole and dbPath1 adds only times above
                    // 5, so a shared step 5 is kept once.
                    if (t1.Last() > t2.Last()) (firstDb, secondDb) = (secondDb, firstDb);
                    // File paths are passed as parameters, so quotes in them need no escaping.
                    command.CommandText = "ATTACH DATABASE @firstDb AS db1; ATTACH DATABASE @secondDb AS db2;";
                    command.Parameters.AddWithValue("@firstDb", firstDb);
                    command.Parameters.AddWithValue("@secondDb", secondDb);
                    command.ExecuteNonQuery();
                    // Clearing keeps the attach parameters off the later statements that reuse
                    // this command.
                    command.Parameters.Clear();
                    try
                    {
                        foreach (var tableName in tableNames)
                        {
                            var name = QuoteIdentifier(tableName);

                            // WHERE 0 copies the column list with no rows; CREATE TABLE AS does
                            // not carry over constraints such as the primary key.
                            command.CommandText = $"CREATE TABLE {name} AS SELECT * FROM db1.{name} WHERE 0;";
                            command.ExecuteNonQuery();
                            command.CommandText = $"INSERT INTO main.{name} SELECT * FROM db1.{name};";
                            command.ExecuteNonQuery();
                            // SQLite matches column names without regard to case, so time refers
                            // to the saver's Time column.
                            command.CommandText = $"INSERT INTO main.{name} SELECT * FROM db2.{name} WHERE time > (SELECT MAX(time) FROM db1.{name});";
                            command.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        // Runs even when a copy fails, so the attached files are released before
                        // the connection is disposed.
                        command.CommandText = $"DETACH DATABASE db1;DETACH DATABASE db2;";
                        command.ExecuteNonQuery();
                    }


                }

            }
            return mergedFileName;

        }
        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any inner quote, so a"b becomes "a""b".
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private TaskKind GetDbType(string path)
        {
            // Only the text before the first underscore decides the kind; it must equal an enum
            // name exactly or the call throws.
            var taskType = Path.GetFileNameWithoutExtension(path).Split('_')[0];
            switch (taskType)
            {
                case "термическая":
                    return TaskKind.термическая;
                case "механическая":
                    return TaskKind.механическая;
                default:
                    throw new Exception("Неизвестный тип БД");
            }
        }

        private void ValidateTimeIntersection(List<float> t1, List<float> t2)
        {

            float min1 = t1.Min();
            float max1 = t1.Max();

            float min2 = t2.Min();
            float max2 = t2.Max();

            // Passes when the ranges touch at one end or are disjoint: 0..5 with 5..10 or 6..9
            // passes, 0..5 with 3..8 throws.
            var res = (max1 == min2 || min1 == max2 || max1 < min2 || min1 > max2);

            if (res == false) throw new InvalidOperationException("Некорректное пересечение временных шагов");

        }
    }
}
