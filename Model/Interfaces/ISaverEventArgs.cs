namespace Model.Interfaces;

/// <summary>
/// The text of a progress message sent while saving.
/// </summary>
public interface ISaverEventArgs
{
    string Message { get; }
}
