using Newtonsoft.Json;

namespace MaterialDB.FunctionData
{
    /// <summary>
    /// База функций: файл JSON со списком свойств, заданных таблицей значений от одного аргумента.
    /// </summary>
    public class FunctionDBData
    {
        private readonly Dictionary<string, Property> properties;

        /// <param name="file">Имя файла базы (относительно dir); оно же имя базы.</param>
        /// <param name="dir">Папка проекта.</param>
        public FunctionDBData(string file, string dir)
        {
            Name = file;
            var items = JsonConvert.DeserializeObject<List<Property>>(File.ReadAllText(Path.Combine(dir, file)));
            properties = items.ToDictionary(x => x.Name);
        }

        public string Name { get; }

        public Property this[string name] => properties[name];
    }

    /// <summary>
    /// Свойство, заданное таблицей: значения Values при возрастающих аргументах Arguments.
    /// </summary>
    public class Property
    {
        public string Name { get; set; }

        public float[] Arguments { get; set; }

        public float[] Values { get; set; }

        /// <summary>
        /// Linear interpolation between the table points; outside the table the end value holds.
        /// </summary>
        public double CalcProp(float argument)
        {
            if (argument <= Arguments[0])
            {
                return Values[0];
            }
            for (int i = 1; i < Arguments.Length; i++)
            {
                if (argument <= Arguments[i])
                {
                    var t = (argument - Arguments[i - 1]) / (Arguments[i] - Arguments[i - 1]);
                    return Values[i - 1] + t * (Values[i] - Values[i - 1]);
                }
            }
            return Values[^1];
        }
    }
}
