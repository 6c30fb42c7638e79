/*
 * Attribute that attaches a free-text message to a class, struct or method, and may be applied
 * more than once to the same target.
 */
using System;

namespace Geometry.Attribute
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Struct,
        AllowMultiple = true)]
    public class WarningAttribute : System.Attribute
    {
        public string Message { get; }

        public WarningAttribute(string message)
        {
            Message = message;
        }
    }
}
