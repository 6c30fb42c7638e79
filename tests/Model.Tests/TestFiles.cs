/*
 * Writes each test file into its own new temporary directory, with line endings normalised to LF
 * and BOM-less UTF-8 by default; NewPath makes an empty one.
 */
using System.Text;

internal static class TestFiles
{
    public static string Write(string name, string text, Encoding encoding = null)
    {
        var dir = Path.Combine(Path.GetTempPath(), "model_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var path = Path.Combine(dir, name);
        File.WriteAllText(path, text.Replace("\r\n", "\n"), encoding ?? new UTF8Encoding(false));
        return path;
    }

    public static string NewPath(string name)
    {
        return Write(name, "");
    }
}
