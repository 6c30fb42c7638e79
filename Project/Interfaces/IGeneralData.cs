namespace Project.Interfaces
{
    /// <summary>
    /// Интерфейс для основных сведений о проекте
    /// </summary>
    public interface IGeneralData
    {
          /// <summary>
          /// Free-text name and comments that describe the project.
          /// </summary>
          string Name { get; set; }
          string Comments { get; set; }
    }
}
