/*
 * Carries one read-only message text for load events.
 */
using Project.Interfaces.IO;

namespace Project.Tasks.IO
{
    public class LoadEventArgs : ILoadEventArgs
    {
        public string Message { get; }

        public LoadEventArgs(string message)
        {
            Message = message;
        }
    }
}
