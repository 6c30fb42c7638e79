using Newtonsoft.Json;

namespace MaterialDB.MaterialData
{
    /// <summary>
    /// База материалов: файл JSON со списком материалов, заданный относительно папки проекта.
    /// </summary>
    public class MaterialDBData
    {
        private readonly Dictionary<string, MaterialDBItem> materials;

        /// <param name="file">Имя файла базы (относительно dir); оно же имя базы.</param>
        /// <param name="dir">Папка проекта.</param>
        public MaterialDBData(string file, string dir)
        {
            Name = file;
            var items = JsonConvert.DeserializeObject<List<MaterialDBItem>>(File.ReadAllText(Path.Combine(dir, file)));
            materials = items.ToDictionary(x => x.Name);
        }

        public string Name { get; }

        public MaterialDBItem this[string name] => materials[name];

        public bool ContainsKey(string name) => materials.ContainsKey(name);
    }

    public class MaterialDBItem
    {
        public string Name { get; set; }
    }
}
