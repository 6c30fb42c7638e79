/*
 * Carries one message text for save events, set only at construction.
 */
using Project.Interfaces.IO;

namespace Project.Tasks.IO
{
    public class SaveEventArgs : ISaveEventArgs
    {
        public SaveEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
