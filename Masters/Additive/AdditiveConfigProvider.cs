/*
 * Saves an AdditiveConfig to a JSON file and reads it back. Each setting is stored as a string
 * under a Russian key in a flat string-to-string dictionary. Both methods use the same keys, so a
 * key renamed in one must be renamed in the other. Reading rebuilds each typed value from its
 * string with bool.Parse and float.Parse.
 */
using Newtonsoft.Json;
using System.Globalization;
using System.Text;
namespace Masters.Additive
{
    public class AdditiveConfigProvider
    {
        public static void SerializeToJson(AdditiveConfig config, string jsonPath)
        {
            // Values are formatted with the current culture and parsed back the same way, so a
            // file reads back as written under the same culture. The plate size joins its three
            // values with commas, so they are written and read in the invariant culture.
            var jsonString = JsonConvert.SerializeObject(new Dictionary<string, string>
            {
                { "Деталь", config.ModelPath },
                { "Поддержки", config.ShouldBuild1DSupports.ToString() },
                { "Угол поддержки", config.Support1DAngle.ToString() },
                { "Толщина слоя", config.LayerThickness.ToString() },
                { "Точность построения", config.EPS.ToString() },
                { "Размеры плиты", FormattableString.Invariant($"{config.PlateLength},{config.PlateWidth},{config.PlateThickness}") },
                { "Материал", config.Material ?? "" },
                { "Температура Спекания", config.SinteringTemperature.ToString() }
            }, settingsSerializer);

            // Writes UTF-8 bytes with no byte-order mark, replacing any file already at the path;
            // the Cyrillic keys need a Unicode encoding to read back intact.
            File.WriteAllBytes(jsonPath, Encoding.UTF8.GetBytes(jsonString));
        }

        /// <summary>
        /// Used only when writing; Indented puts each key on its own line so the file can be edited
        /// by hand.
        /// </summary>
        private static JsonSerializerSettings settingsSerializer = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented
        };

        public static AdditiveConfig DeserializeJsonConfig(string jsonPath)
        {
            var jsonFileContent = File.ReadAllText(jsonPath);
            // A missing key makes the indexer throw KeyNotFoundException, and a malformed value
            // makes Parse throw FormatException. Nothing is caught here, so one bad entry fails
            // the whole load.
            var deserializedConfig = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonFileContent);

            var config = new AdditiveConfig
            {
                ModelPath = deserializedConfig["Деталь"],
                ShouldBuild1DSupports = bool.Parse(deserializedConfig["Поддержки"]),
                Support1DAngle = float.Parse(deserializedConfig["Угол поддержки"]),
                LayerThickness = float.Parse(deserializedConfig["Толщина слоя"]),
                EPS = float.Parse(deserializedConfig["Точность построения"])
            };

            // "10,20,5" splits into length 10, width 20 and thickness 5. Fewer than three parts
            // throws IndexOutOfRangeException, and any extra parts are ignored.
            var plateDimensions = deserializedConfig["Размеры плиты"].Split(",");
            config.PlateLength = float.Parse(plateDimensions[0], CultureInfo.InvariantCulture);
            config.PlateWidth = float.Parse(plateDimensions[1], CultureInfo.InvariantCulture);
            config.PlateThickness = float.Parse(plateDimensions[2], CultureInfo.InvariantCulture);

            // Writing stores a null material as "", so a round trip gives an empty string rather
            // than null.
            config.Material = deserializedConfig["Материал"];
            config.SinteringTemperature = float.Parse(deserializedConfig["Температура Спекания"]);

            return config;
        }
    }
}
