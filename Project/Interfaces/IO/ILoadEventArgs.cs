/*
 * Carries the message text passed to load event handlers.
 */
namespace Project.Interfaces.IO
{
    public interface ILoadEventArgs
    {
        string Message { get; }
    }
}
