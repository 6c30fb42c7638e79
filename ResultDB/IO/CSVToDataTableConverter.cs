using System.Data;
using System.IO;


namespace ResultDB.IO
{
    public class CSVToDataTableConverter
    {
        /// <summary>
        /// Converts a CSV file to a DataTable
        /// First line is used to get DataTable Head
        /// This code assumes that this CSV file have its first line as columns but no rows
        /// </summary>
        /// <param name="strFilePath">Path to CSV file</param>
        /// <returns>DataTable representation os CSV file</returns>
        public DataTable ConvertCSVtoDataTable(string strFilePath)
        {
            DataTable dt = new DataTable();
            using (StreamReader sr = new StreamReader(strFilePath))
            {
                string[] headers = sr.ReadLine().Split(';');
                
                foreach (string header in headers)
                {
                    dt.Columns.Add(header);
                }
                while (!sr.EndOfStream)
                {
                    string[] rows = sr.ReadLine().Split(';');
                    if (rows.Length == 1 && rows[0].Length == 0)
                        continue;
                    DataRow dr = dt.NewRow();
                    // A line with fewer fields than headers leaves the rest of its row empty.
                    for (int i = 0; i < headers.Length && i < rows.Length; i++)
                    {
                        dr[i] = rows[i];
                    }
                    dt.Rows.Add(dr);
                }

            }
            return dt;
        }
    }
}
