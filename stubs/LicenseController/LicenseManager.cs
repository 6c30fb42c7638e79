// Stand-in for the licence library: reads a licence file written as plain JSON and refuses
// every key. No key is valid here, and no setting, date or file changes that.
using Newtonsoft.Json;

namespace LicenseController
{
    public class LicenseManager
    {
        public License Load(string path)
        {
            return JsonConvert.DeserializeObject<License>(File.ReadAllText(path));
        }

        public bool ValidKey(Key key)
        {
            throw new Exception($"Ключ модуля {key.Module} недействителен");
        }

        public Module ParseModule(string name)
        {
            return (Module)Enum.Parse(typeof(Module), name);
        }
    }
}
