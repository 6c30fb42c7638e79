// Stand-in for the licence library: the licence, its keys, modules and editions.
namespace LicenseController
{
    /// <summary>
    /// A licence's keys, each a module, edition and client count, found by module.
    /// </summary>
    public class License
    {
        public KeyCollection Keys { get; set; } = new KeyCollection();

        public override string ToString()
        {
            return string.Join("\n ", Keys.Select(k => $"{k.Module} {k.Edition} {k.NumberOfClients}"));
        }
    }

    public class KeyCollection : List<Key>
    {
        public Key Find(Module module)
        {
            return Find(k => k.Module == module);
        }
    }

    public class Key
    {
        public Module Module { get; set; }

        public Edition Edition { get; set; }

        public int NumberOfClients { get; set; }
    }

    public enum Module
    {
        GUIAPS,
        GUIKSS,
        GUIOPE,
        GUISPDS,
        APSSolver,
        KSSSolver,
        OPESolver
    }

    public enum Edition
    {
        Evaluation,
        Commercial
    }
}
