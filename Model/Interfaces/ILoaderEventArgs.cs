/*
 * Describes the payload of loader events, which is a single text message that can only be read.
 */
namespace Model.Interfaces;

public interface ILoaderEventArgs
{
    string Message { get; }
}
