namespace ClientLogic
{
    using System;

    /// <summary>
    /// Simple custom exception.
    /// </summary>
    public class AccidentServerDisconnectionException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccidentServerDisconnectionException" /> class.
        /// </summary>
        public AccidentServerDisconnectionException()
        {
        }
    }
}
