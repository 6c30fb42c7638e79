/*
 * Extension helpers that read a DataTable's column names in order and look up one float cell by
 * primary key and column name, giving 0 when either is absent.
 */
using System.Data;


namespace ResultDB
{
    public static class DataTableEx
    {
        public static string[] GetTableSchema(this DataTable table)
        {
            var columnNames = new string[table.Columns.Count];
            for (int i = 0; i < table.Columns.Count; i++)
            {
                columnNames[i] = table.Columns[i].ColumnName;
            }           
            return columnNames;
        }

        public static float GetTableData(this DataTable table, int objNumber, string resDescr)
        {

            // Find needs a primary key on the table, and the unboxing cast needs the cell to hold
            // a float exactly.
            var tempRow = table.Rows.Find(objNumber);
            if (tempRow != null && table.Columns.Contains(resDescr))
            {
                return (float)tempRow[resDescr];
            }
            return 0f;
        }
    }
}
