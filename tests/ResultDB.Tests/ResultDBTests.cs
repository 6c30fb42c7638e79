/*
 * Tests the result database. It saves Result lists into .db files and reads back table names,
 * times and single results. It also merges two files covering neighbouring time ranges, rolls back
 * a failed insert, and converts semicolon-separated CSV into a DataTable.
 */
using System.Data;
using ResultDB;
using ResultDB.IO;
using Xunit;

public class ResultDBTests
{
    private static string NewDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "resdb_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Builds one "Узлы" table for nodes 1..3 with T = node number × factor, stamped with the given
    /// time.
    /// </summary>
    private static Result MakeResult(float time, float factor)
    {
        var table = new DataTable("Узлы");
        table.Columns.Add("Номер", typeof(int));
        table.Columns.Add("T", typeof(float));
        for (int i = 1; i <= 3; i++)
        {
            table.Rows.Add(i, i * factor);
        }
        var res = new Result(time, "термическая");
        res.AddDataTable(table);
        return res;
    }

    [Fact]
    public void SavedResultsLoadBack()
    {
        var path = Path.Combine(NewDir(), "термическая_0_0_1.db");
        // Each saved Result becomes one set of rows tagged with its time in a "Time" column.
        new SaveResultsFileDb().Save(new List<Result> { MakeResult(0f, 1f), MakeResult(1.5f, 10f) }, path, false);

        var loader = new LoadResultsFileDB();
        Assert.Equal(new[] { "Узлы" }, loader.GetTablesNames(path).ToArray());
        Assert.Equal(new[] { 0f, 1.5f }, loader.GetValues(path, "Узлы", "Time").ToArray());
        var res = loader.GetResult(path, new List<string> { "Узлы" }, 1.5f);
        // At time 1.5 the factor is 10, so node 2 reads 20.
        Assert.Equal(20f, res.GetValue("Узлы", 2, "T"));
        Assert.Equal(2, loader.GetResults(path, new List<string> { "Узлы" }).Count());
        // A time that was never saved throws, and the message names the table.
        var missing = Assert.Throws<Exception>(() => loader.GetResult(path, new List<string> { "Узлы" }, 0.7f));
        Assert.Contains("отсутсвует в таблице Узлы", missing.Message);

        // A failed batch is rolled back, and the next one is written.
        var db = new ResultDataBase(path);
        db.OpenConnection();
        Assert.ThrowsAny<Exception>(() => db.AddData(db.CreateAddCommand("Узлы", "Time, Нет", "2, 1")));
        // The column name Номер must be quoted, and the call returns the number of rows written.
        Assert.Equal(1, db.AddData(db.CreateAddCommand("Узлы", "Time, \"Номер\", T", "2, 1, 5")));
        db.CloseConnection();
    }

    [Fact]
    public void MergeJoinsTimeRangesAndRefusesOverlapAndMixedKinds()
    {
        var dir = NewDir();
        var first = Path.Combine(dir, "термическая_0_0_1.db");
        var second = Path.Combine(dir, "термическая_0_1_2.db");
        var saver = new SaveResultsFileDb();
        saver.Save(new List<Result> { MakeResult(0f, 1f), MakeResult(1f, 2f) }, first, false);
        saver.Save(new List<Result> { MakeResult(1f, 3f), MakeResult(2f, 4f) }, second, false);

        var loader = new LoadResultsFileDB();
        // The merged file is named after the combined range 0..2, even though the later file is
        // passed first.
        var merged = loader.Merge(second, first);
        Assert.Equal(Path.Combine(dir, "термическая_0_0_2.db"), merged);
        Assert.Equal(new[] { 0f, 1f, 2f }, loader.GetValues(merged, "Узлы", "Time").OrderBy(t => t).ToArray());
        // Time 1 exists in both files; the merged value at node 1 is 2, which is the earlier
        // file's factor.
        Assert.Equal(2f, loader.GetResult(merged, new List<string> { "Узлы" }, 1f).GetValue("Узлы", 1, "T"));

        var overlapping = Path.Combine(dir, "термическая_0_0_2b.db");
        saver.Save(new List<Result> { MakeResult(0.5f, 1f), MakeResult(1.5f, 1f) }, overlapping, false);
        // Files whose time ranges overlap are refused.
        Assert.Throws<InvalidOperationException>(() => loader.Merge(first, overlapping));

        var mechanical = Path.Combine(dir, "механическая_0_2_3.db");
        saver.Save(new List<Result> { MakeResult(3f, 1f) }, mechanical, false);
        // Files of different kinds are refused.
        Assert.Throws<InvalidOperationException>(() => loader.Merge(first, mechanical));
    }

    [Fact]
    public void CsvBecomesDataTable()
    {
        var path = Path.Combine(NewDir(), "data.csv");
        // The file has a header row and semicolon separators. The short row "3" leaves T as
        // DBNull, and the trailing empty line adds no row, leaving three rows.
        File.WriteAllLines(path, new[] { "Номер;T", "1;20.5", "2;30", "3", "" });
        var table = new CSVToDataTableConverter().ConvertCSVtoDataTable(path);
        Assert.Equal(new[] { "Номер", "T" }, table.GetTableSchema());
        Assert.Equal(3, table.Rows.Count);
        // Values stay strings, so 30 is read back as "30".
        Assert.Equal("30", table.Rows[1]["T"]);
        Assert.Equal(DBNull.Value, table.Rows[2]["T"]);
    }
}
