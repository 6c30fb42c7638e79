/*
 * Carries a message string as event data for saver events.
 */
using System;

namespace Model.Events
{
  public class SaverEventArgs : EventArgs, Model.Interfaces.ISaverEventArgs
  {
    public SaverEventArgs(string message)
    {
      Message = message;
    }

    public string Message { get; private set; }
  }
}
