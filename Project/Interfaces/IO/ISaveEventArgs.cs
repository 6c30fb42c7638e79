/*
 * Carries the message text passed to save event handlers.
 */
namespace Project.Interfaces.IO
{
    public interface ISaveEventArgs
    {
        string Message { get; }
    }
}
