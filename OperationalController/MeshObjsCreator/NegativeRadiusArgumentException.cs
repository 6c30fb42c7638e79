/*
 * An exception type that adds no members of its own; its three constructors pass any message and
 * inner exception straight to Exception.
 */
using System;

namespace OperationalController.MeshObjsCreator
{
    [Serializable]
    class NegativeRadiusArgumentException : Exception
    {
        public NegativeRadiusArgumentException() : base() { }
        public NegativeRadiusArgumentException(string message) : base (message) { }
        public NegativeRadiusArgumentException(string message, Exception innerException) : base(message, innerException) { }
    }
}
