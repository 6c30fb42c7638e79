/*
 * Wraps one SQLite connection and one reused command. The constructor creates the file if absent;
 * callers open the connection before running statements and close it after. Table names are quoted
 * here, while column lists, values and filters are inserted as the caller's text.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;


namespace ResultDB
{
    public class ResultDataBase
    {
        SQLiteConnection connection;
        SQLiteCommand command;

        public ResultDataBase(string fullName)
        {
            command = new SQLiteCommand();
            if (!File.Exists(fullName))
            {
                SQLiteConnection.CreateFile(fullName);
            }
            // WAL journaling with synchronous off is used for every file opened through this
            // class.
            connection = new SQLiteConnection($"Data Source={fullName};Version=3;Synchronous=OFF;Journal Mode=WAL;", true);
            command.Connection = connection;

        }

        /// <summary>
        /// Each entry is a full column definition such as "Time real DEFAULT(0) NOT NULL", joined
        /// by commas.
        /// </summary>
        public void CreateTables(string tableName, string[] columnsName)
        {
            var queryStr = $"CREATE TABLE IF NOT EXISTS {QuoteIdentifier(tableName)} (";
            queryStr += string.Join(", ", columnsName);
            queryStr += ")";

            command.CommandText = queryStr;
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Возвращает поля таблицы.
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public IEnumerable<string> GetTableShema(string tableName)
        {
            var queryStr = $"PRAGMA table_info({QuoteIdentifier(tableName)})";
            command.CommandText = queryStr;
            var dr = command.ExecuteReader();
            while (dr.Read())
            {
                yield return (string)dr.GetValue(1);
            }
            dr.Close();
        }
        public void DeleteTable(string tableName)
        {
            var queryStr = $"DROP TABLE IF EXISTS {QuoteIdentifier(tableName)}";

            command.CommandText = queryStr;
            command.ExecuteNonQuery();
        }

        public void ClearTable(string tableName)
        {
            // Removes all rows but keeps the table and its columns.
            command.CommandText = $"DELETE FROM {QuoteIdentifier(tableName)}";
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Формирует строку запроса добавления данных в таблицу.
        /// </summary>
        /// <param name="table">имя таблицы</param>
        /// <param name="columns">массив имен колонок, разделенных ","</param>
        /// <param name="values">значения, разделенные ","</param>
        /// <returns></returns>
        public string CreateAddCommand(string table, string columns, string values)
        {
            // Only the table name is quoted; columns and values must already be valid SQL text.
            return $"INSERT INTO {QuoteIdentifier(table)} ({columns}) VALUES ({values});";
        }
         
        public int AddData(string queStr)
        {
            // All statements in the batch run inside one transaction, so they commit together.
            command.CommandText = $"BEGIN TRANSACTION;{queStr}COMMIT;";
            try
            {
                return command.ExecuteNonQuery();
            }
            catch
            {
                // A failed insert leaves the transaction open; it is rolled back so that later
                // calls can start their own.
                command.CommandText = "ROLLBACK;";
                command.ExecuteNonQuery();
                throw;
            }
        }


        public DataTable GetResults(string table, string column, string filter)
        {
            var dattaTable = new DataTable(table);
            // filter is appended as given, for example " WHERE Time = 0.5", or an empty string for
            // all rows.
            var tableAdapter = new SQLiteDataAdapter($"SELECT {column} FROM {QuoteIdentifier(table)} {filter}", connection);

            tableAdapter.Fill(dattaTable);
            return dattaTable;
        }

        public void OpenConnection()
        {

            connection.Open();
        }
        public void CloseConnection()
        {
            connection.Close();
        }

        private static string QuoteIdentifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
