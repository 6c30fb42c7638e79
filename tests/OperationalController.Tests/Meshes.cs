using System.Globalization;
using MaterialDB.FunctionData;
using MaterialDB.MaterialData;
using OperationalController;

/// <summary>Small meshes the tests write, and a project controller holding one.</summary>
internal static class Meshes
{
    public static string NewDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "oc_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>
    /// Two unit hexas side by side (x 0..2, y 0..1, z 0..1; nodes 1..12 in the file), two quads on
    /// their top face, a free node 13 and the node group "Опора" (file nodes 1 and 4).
    /// </summary>
    public static string Block(string dir)
    {
        var lines = new List<string> { "BEGIN_NODES 13" };
        for (int z = 0, n = 1; z < 2; z++)
            for (int y = 0; y < 2; y++)
                for (int x = 0; x < 3; x++, n++)
                    lines.Add($"{n} 0 0 0 0 0 {x} {y} {z}");
        lines.Add("13 0 0 0 0 0 5 5 5");
        lines.AddRange(new[]
        {
            "END_NODES",
            "BEGIN_ELEMENTS 4",
            "1 3008 0 0 0 1 2 5 4 7 8 11 10",
            "2 3008 0 0 0 2 3 6 5 8 9 12 11",
            "3 2004 0 0 0 7 8 11 10",
            "4 2004 0 0 0 8 9 12 11",
            "END_ELEMENTS",
            "BEGIN_GROUPS 3",
            "1 Тело 2 0 0 0 \"Part_ID\" 1 2",
            "2 Верх 2 0 0 0 \"Part_ID\" 3 4",
            "3 Опора 1 0 0 0 \"COLLECTOR_ID\" 1 4",
            "END_GROUPS",
        });
        var path = Path.Combine(dir, "block.asc");
        File.WriteAllLines(path, lines);
        return path;
    }

    /// <summary>A project with the block imported and a task using the sample databases.</summary>
    public static ProjectController Controller(out string dir)
    {
        dir = NewDir();
        var data = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "MaterialDB", "data");
        File.Copy(Path.Combine(data, "materials.json"), Path.Combine(dir, "materials.json"));
        File.Copy(Path.Combine(data, "functions.json"), Path.Combine(dir, "functions.json"));
        var controller = new ProjectController();
        controller.ImportMesh(Block(dir));
        controller.CreateTask(new MaterialDBData("materials.json", dir), new FunctionDBData("functions.json", dir));
        return controller;
    }
}
