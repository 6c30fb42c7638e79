/*
 * Holds the text message that a loader event reports. The message is set once in the constructor
 * and cannot change afterwards.
 */
using Model.Interfaces;
namespace Model.Events;

public class LoaderEventArgs : ILoaderEventArgs
{
    public LoaderEventArgs(string message)
    {
        Message = message;
    }
    public string Message { get; }
}
