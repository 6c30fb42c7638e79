namespace MasterInterface.Interfaces
{
    /// <summary>
    /// A master the host shows: its name, and its request for the host's groups.
    /// </summary>
    public interface IMasterInterface
    {
        string MasterName { get; }

        event EventHandler<EventArgs> OnGroupsRequested;
    }

    /// <summary>
    /// The base master's messages and condition lines, as the host subscribes to them.
    /// </summary>
    public interface IBaseMasterInterface : IMasterInterface
    {
        event Action<string, Color> PrintInfoEvent;

        event Action<string[]> GenerateConditionsEvent;
    }

    /// <summary>
    /// Groups of the host's model, kept in step with the host.
    /// </summary>
    public interface IGroupHandling
    {
        void AddGroup(GroupType type, int number, string groupName);

        void RenameGroup(GroupType type, int number, string newName);

        void DeleteGroup(GroupType type, int number);

        void DeleteAllGroups();
    }

    /// <summary>
    /// Materials of the host's material database.
    /// </summary>
    public interface IMaterialsHandling
    {
        event EventHandler<EventArgs> OnMaterialsRequested;

        void SetMaterials(IEnumerable<string> materials);
    }

    /// <summary>
    /// Functions of the host's function database.
    /// </summary>
    public interface IFunctionsHandling
    {
        event EventHandler<EventArgs> OnFunctionsRequested;

        void SetFunctions(IEnumerable<string> functions);
    }

    /// <summary>
    /// Groups and existing conditions handed in when the master opens.
    /// </summary>
    public interface IPreparedDataLoader
    {
        event EventHandler<EventArgs> PreparedDataLoaded;

        void InitialGroupFilling(Dictionary<GroupType, Dictionary<int, string>> groups);

        void SetDataFromConditionsStrings(IEnumerable<string> conditions);
    }
}
